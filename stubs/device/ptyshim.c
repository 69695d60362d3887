/* Stand-in for a USB-serial driver's modem lines: an LD_PRELOAD shim that lets the modem-line ioctls succeed on a pseudo-terminal. */
/*
 * Mono's SerialPort.Open/Close read and set the modem lines (TIOCMGET, TIOCMSET, TIOCMBIS,
 * TIOCMBIC). A pty has no modem lines and answers ENOTTY, so the port never opens. This shim
 * passes every ioctl to the real one; only when one of those four fails with ENOTTY or EINVAL on
 * a pty does it answer from a small per-descriptor line state instead: DTR/RTS as last set,
 * CTS, DSR and CD always on (the board stand-in on the other side is always there).
 * Build: gcc -shared -fPIC -O2 -o out/ptyshim.so stubs/device/ptyshim.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>
#include <termios.h>

#define SHIM_MAX_FD 1024
#define SHIM_LINES_ON (TIOCM_CTS | TIOCM_DSR | TIOCM_CD)

static int (*real_ioctl)(int, unsigned long, void *);
static int out_lines[SHIM_MAX_FD];      /* DTR/RTS as the program set them, per descriptor */

/* Unix98 pty slaves are character devices with majors 136..143. */
static int is_pty(int fd)
{
    struct stat st;
    if (fstat(fd, &st) != 0 || !S_ISCHR(st.st_mode))
        return 0;
    return major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143;
}

static int modem_ioctl(int fd, unsigned long request, int *arg)
{
    int idx = (fd >= 0 && fd < SHIM_MAX_FD) ? fd : 0;
    int *lines = &out_lines[idx];
    if (arg == 0) {
        errno = EFAULT;
        return -1;
    }
    switch (request) {
    case TIOCMGET:
        *arg = (*lines & (TIOCM_DTR | TIOCM_RTS)) | SHIM_LINES_ON;
        return 0;
    case TIOCMSET:
        *lines = *arg & (TIOCM_DTR | TIOCM_RTS);
        return 0;
    case TIOCMBIS:
        *lines |= *arg & (TIOCM_DTR | TIOCM_RTS);
        return 0;
    case TIOCMBIC:
        *lines &= ~(*arg & (TIOCM_DTR | TIOCM_RTS));
        return 0;
    }
    errno = ENOTTY;
    return -1;
}

int ioctl(int fd, unsigned long request, ...)
{
    va_list ap;
    void *arg;
    int rc, err;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);

    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");

    rc = real_ioctl(fd, request, arg);
    if (rc != -1)
        return rc;
    err = errno;
    if ((request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)
        && (err == ENOTTY || err == EINVAL) && is_pty(fd))
        return modem_ioctl(fd, request, (int *)arg);
    errno = err;
    return rc;
}
