/*
 * Stand-in for uSearch.dll, the device search library (uSearch.cs), over UDP. Only the functions
 * the program calls. The search goes from the listen port to the search port of the address that
 * USEARCH_ADDR gives (127.0.0.1 when unset), never to the broadcast address the program names.
 *
 * Datagrams, plain text:
 *   search   (library -> devices): the command given to USearch_BroadcastStart, e.g. "SENSOR_DEVICE"
 *   reply    (device -> library):  "MODULE;name=..;alias=..;ip=..;mask=..;gate=..;mac=..;dhcp=0;ver=.."
 *   config   (library -> device, sent to the address its reply came from):
 *            "CONFIG;mac=..;ip=..;mask=..;gate=..;dhcp=..;alias=.."
 * Modules are numbered from 1 in the order their replies came. The list stays after
 * USearch_Close, so that a module found earlier can be configured.
 */
#include <arpa/inet.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <time.h>
#include <unistd.h>

typedef struct {
    unsigned int dwSize;
    char sName[20];
    char sIP[16];
    char sMask[16];
    char sAlias[20];
    char sGate[16];
    int iDhcp;
    char sMac[18];
    int iLock;
    char sVer[36];
    int iPos;
} MODULE_INFO;

#define MAX_MODULES 256
#define SEARCH_SECONDS 1.5

static int sock = -1;
static double deadline;
static int count;
static MODULE_INFO modules[MAX_MODULES];
static struct sockaddr_in sources[MAX_MODULES];

static double now(void)
{
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    return t.tv_sec + t.tv_nsec / 1e9;
}

static void field(const char *text, const char *key, char *out, size_t size)
{
    char pattern[16];
    snprintf(pattern, sizeof pattern, ";%s=", key);
    const char *p = strstr(text, pattern);
    out[0] = 0;
    if (!p) return;
    p += strlen(pattern);
    size_t n = strcspn(p, ";");
    if (n >= size) n = size - 1;
    memcpy(out, p, n);
    out[n] = 0;
}

/* Takes every reply that has arrived into the module list. */
static void drain(void)
{
    char buf[1024], dhcp[8];
    struct sockaddr_in from;
    socklen_t len = sizeof from;
    ssize_t n;
    if (sock < 0) return;
    while ((n = recvfrom(sock, buf, sizeof buf - 1, MSG_DONTWAIT, (struct sockaddr *)&from, &len)) > 0) {
        buf[n] = 0;
        if (strncmp(buf, "MODULE;", 7) != 0 || count >= MAX_MODULES) continue;
        MODULE_INFO *m = &modules[count];
        memset(m, 0, sizeof *m);
        m->dwSize = sizeof *m;
        field(buf, "name", m->sName, sizeof m->sName);
        field(buf, "alias", m->sAlias, sizeof m->sAlias);
        field(buf, "ip", m->sIP, sizeof m->sIP);
        field(buf, "mask", m->sMask, sizeof m->sMask);
        field(buf, "gate", m->sGate, sizeof m->sGate);
        field(buf, "mac", m->sMac, sizeof m->sMac);
        field(buf, "ver", m->sVer, sizeof m->sVer);
        field(buf, "dhcp", dhcp, sizeof dhcp);
        m->iDhcp = atoi(dhcp);
        m->iPos = count + 1;
        sources[count++] = from;
        len = sizeof from;
    }
}

static const char *target(void)
{
    const char *addr = getenv("USEARCH_ADDR");
    return addr && *addr ? addr : "127.0.0.1";
}

int USearch_Init(int iListenPort)
{
    struct sockaddr_in a;
    if (sock >= 0) close(sock);
    sock = socket(AF_INET, SOCK_DGRAM, 0);
    int on = 1;
    setsockopt(sock, SOL_SOCKET, SO_REUSEADDR, &on, sizeof on);
    memset(&a, 0, sizeof a);
    a.sin_family = AF_INET;
    a.sin_port = htons(iListenPort);
    a.sin_addr.s_addr = htonl(INADDR_ANY);
    if (bind(sock, (struct sockaddr *)&a, sizeof a) != 0) {
        close(sock);
        sock = -1;
        return -1;
    }
    return 0;
}

int USearch_BroadcastStart(const char *sBroadcastIP, int iSearchPort, const char *sCommand)
{
    struct sockaddr_in a;
    (void)sBroadcastIP;
    if (sock < 0) return -1;
    count = 0;
    memset(&a, 0, sizeof a);
    a.sin_family = AF_INET;
    a.sin_port = htons(iSearchPort);
    inet_pton(AF_INET, target(), &a.sin_addr);
    deadline = now() + SEARCH_SECONDS;
    return sendto(sock, sCommand, strlen(sCommand), 0, (struct sockaddr *)&a, sizeof a) < 0 ? -1 : 0;
}

/* Above zero while the search still waits for replies. */
int USearch_GetState(void)
{
    drain();
    return now() < deadline ? 1 : 0;
}

int USearch_GetCount(void)
{
    drain();
    return count;
}

int USearch_BroadcastStop(void)
{
    drain();
    deadline = 0;
    return 0;
}

int USearch_GetModuleInfoEx(int NodeIndex, MODULE_INFO *pModuleInfo)
{
    if (NodeIndex < 1 || NodeIndex > count) return -1;
    *pModuleInfo = modules[NodeIndex - 1];
    return 0;
}

void USearch_Close(void)
{
    if (sock >= 0) close(sock);
    sock = -1;
}

int USearch_ConfigModule(int NodeIndex, const char *sIP, const char *sMASK, const char *sGateway, const char *sMAC, int iDHCP, const char *sAlias)
{
    char msg[512];
    if (NodeIndex < 1 || NodeIndex > count) return -1;
    int s = socket(AF_INET, SOCK_DGRAM, 0);
    snprintf(msg, sizeof msg, "CONFIG;mac=%s;ip=%s;mask=%s;gate=%s;dhcp=%d;alias=%s", sMAC, sIP, sMASK, sGateway, iDHCP, sAlias);
    int r = sendto(s, msg, strlen(msg), 0, (struct sockaddr *)&sources[NodeIndex - 1], sizeof sources[0]) < 0 ? -1 : 0;
    close(s);
    if (r == 0) {
        snprintf(modules[NodeIndex - 1].sIP, sizeof modules[0].sIP, "%s", sIP);
        snprintf(modules[NodeIndex - 1].sMask, sizeof modules[0].sMask, "%s", sMASK);
        snprintf(modules[NodeIndex - 1].sGate, sizeof modules[0].sGate, "%s", sGateway);
        snprintf(modules[NodeIndex - 1].sAlias, sizeof modules[0].sAlias, "%s", sAlias);
    }
    return r;
}
