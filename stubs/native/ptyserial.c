/*
 * Stand-in for a serial port's modem lines on the pseudo-terminal that stubs/DeviceSim makes with
 * socat. Mono's SerialPort.Open sets RTS (and DTR) through TIOCMGET/TIOCMSET, which a
 * pseudo-terminal refuses with ENOTTY, so the port would not open. Loaded with LD_PRELOAD, this
 * ioctl answers those requests as done and hands every other request on unchanged.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, void *);
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real)
        real = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    int r = real(fd, request, arg);
    if (r == -1 && errno == ENOTTY && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return r;
}
