/*
 * Stand-in for a serial driver's modem-control lines, so that Mono's
 * System.IO.Ports.SerialPort can open a Linux pseudo-terminal (e.g. a
 * virtual serial port for testing) as if it were a real serial port.
 *
 * Mono sets and reads DTR/RTS with the TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC
 * ioctls; a pty refuses them with ENOTTY and Open() throws
 * "Inappropriate ioctl for device". This shim wraps ioctl(): it calls the
 * real one, and only when that fails with ENOTTY on a terminal for one of
 * those four requests does it answer from a kept modem-line state word and
 * return 0. Everything else passes through unchanged.
 *
 * Build:  gcc -shared -fPIC -O2 -o libptyserial.so stubs/ptyserial.c -ldl
 * Use:    LD_PRELOAD=/path/to/libptyserial.so mono Program.exe
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

/* One state word for all ports; a port that was just opened has DTR and RTS up. */
static int modem_lines = TIOCM_DTR | TIOCM_RTS;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int ret, saved = errno, err;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);

    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    if (!real_ioctl) {
        errno = ENOSYS;
        return -1;
    }

    ret = real_ioctl(fd, request, arg);
    if (ret != -1 || errno != ENOTTY || arg == NULL)
        return ret;
    if (request != TIOCMGET && request != TIOCMSET &&
        request != TIOCMBIS && request != TIOCMBIC)
        return ret;

    err = errno;
    if (!isatty(fd)) {          /* not a terminal at all: keep the real error */
        errno = err;
        return ret;
    }
    switch (request) {
    case TIOCMGET: *(int *)arg = __atomic_load_n(&modem_lines, __ATOMIC_SEQ_CST); break;
    case TIOCMSET: __atomic_store_n(&modem_lines, *(int *)arg, __ATOMIC_SEQ_CST); break;
    case TIOCMBIS: __atomic_fetch_or(&modem_lines, *(int *)arg, __ATOMIC_SEQ_CST); break;
    case TIOCMBIC: __atomic_fetch_and(&modem_lines, ~*(int *)arg, __ATOMIC_SEQ_CST); break;
    }
    errno = saved;              /* errno as it was before the call */
    return 0;
}
