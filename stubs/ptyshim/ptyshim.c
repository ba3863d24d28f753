/* Stand-in for a serial port's modem lines. Loaded with LD_PRELOAD, it lets Mono's SerialPort
 * open a pseudo-terminal (socat's pty pair standing in for the cable to a GPS receiver): Mono sets
 * DTR and RTS with ioctl TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC, which a pty refuses with ENOTTY.
 * Those four answer success here (TIOCMGET with no lines set); every other call is passed on.
 * Build: gcc -shared -fPIC -O2 -o stubs/ptyshim/ptyshim.so stubs/ptyshim/ptyshim.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long req, ...)
{
    static int (*echt)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int r;

    va_start(ap, req);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!echt)
        echt = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    r = echt(fd, req, arg);
    if (r == -1 && errno == ENOTTY &&
        (req == TIOCMGET || req == TIOCMSET || req == TIOCMBIS || req == TIOCMBIC)) {
        if (req == TIOCMGET)
            *(int *)arg = 0;
        errno = 0;
        return 0;
    }
    return r;
}
