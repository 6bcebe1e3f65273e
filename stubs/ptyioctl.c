/* Stand-in for the modem lines of the machine's serial device, loaded with LD_PRELOAD.
 * The port is a pty here, which refuses TIOCMGET and TIOCMSET (ENOTTY), so Mono's
 * SerialPort.Open() fails. Where the real ioctl fails so, these two keep the lines' bits
 * and succeed; every other call is passed through. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int lines;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real)
    {
        real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    }
    int result = real(fd, request, arg);
    if (result < 0 && errno == ENOTTY && (request == TIOCMGET || request == TIOCMSET))
    {
        if (request == TIOCMGET)
        {
            *(int *)arg = lines;
        }
        else
        {
            lines = *(int *)arg;
        }
        return 0;
    }
    return result;
}
