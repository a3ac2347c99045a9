/* Stand-in for kernel32's GetTickCount: milliseconds since an arbitrary start, wrapping as a
 * 32-bit unsigned value. */
#include <time.h>

unsigned int GetTickCount(void)
{
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    return (unsigned int)((unsigned long long)t.tv_sec * 1000u + t.tv_nsec / 1000000u);
}
