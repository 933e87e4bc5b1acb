/* Stand-in shim for the radar serial line (not part of the program): a pseudo-terminal has no
 * modem lines, so the TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC ioctls Mono's SerialPort uses for
 * DTR/RTS fail with "Inappropriate ioctl". Loaded with LD_PRELOAD, this makes them succeed on
 * ptys and keeps the line state in memory.
 * Build: gcc -shared -fPIC -o stubs/radar/libptyline.so stubs/radar/ptyline.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>
#include <unistd.h>

static int modemLines = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*realIoctl)(int, unsigned long, ...) = 0;
    va_list ap;
    void *arg;
    int ret;
    int saved;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);

    if (realIoctl == 0)
        realIoctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    ret = realIoctl(fd, request, arg);
    if (ret == 0 || (errno != ENOTTY && errno != EINVAL))
        return ret;

    saved = errno;
    if (!isatty(fd))
    {
        errno = saved;
        return ret;
    }
    switch (request)
    {
    case TIOCMGET:
        *(int *)arg = modemLines;
        return 0;
    case TIOCMSET:
        modemLines = *(int *)arg;
        return 0;
    case TIOCMBIS:
        modemLines |= *(int *)arg;
        return 0;
    case TIOCMBIC:
        modemLines &= ~*(int *)arg;
        return 0;
    case TIOCSBRK:
    case TIOCCBRK:
        return 0;
    }
    errno = saved;
    return ret;
}
