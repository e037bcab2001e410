/*
 * libptyioctl.so - stands in for the modem-control lines of a real serial port, so that Mono's
 * SerialPort can open the pseudo-terminal that lispeakers links as a port name.
 *
 * Mono sets DTR/RTS with TIOCMBIS/TIOCMBIC (and reads them with TIOCMGET), which a pty rejects
 * with ENOTTY. Loaded with LD_PRELOAD into the mono process, this wrapper passes every ioctl to
 * the C library and answers success for those modem-control requests only when the real call
 * fails with ENOTTY (TIOCMGET then reports no lines set).
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

typedef int (*ioctl_fn)(int, unsigned long, ...);

int ioctl(int fd, unsigned long request, ...)
{
    static ioctl_fn real_ioctl;
    va_list ap;
    void *arg;
    int rc;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (real_ioctl == 0)
        real_ioctl = (ioctl_fn)dlsym(RTLD_NEXT, "ioctl");
    rc = real_ioctl(fd, request, arg);
    if (rc < 0 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET && arg != 0)
            *(int *)arg = 0;
        errno = 0;
        rc = 0;
    }
    return rc;
}
