/* Stand-in for the hardware: part of the device simulator (see simulateur.py).
 *
 * LD_PRELOAD library that lets the modem-line ioctls (TIOCMGET, TIOCMSET, TIOCMBIS,
 * TIOCMBIC) succeed on a pseudo-terminal. A real serial port has modem lines (DTR, RTS,
 * CTS, DSR, CD); a pty has none and the kernel answers ENOTTY, which makes Mono's
 * SerialPort.Open fail ("Inappropriate ioctl for device"). When the real call fails that
 * way on a terminal, the lines are kept here per descriptor, as a serial port would hold
 * them, with CTS, DSR and CD reported up (a device is plugged in).
 * Any other request, or any descriptor that is not a terminal, goes to the real ioctl.
 *
 * Build: gcc -shared -fPIC -O2 -o stubs/simulateur/ioctl_pty.so stubs/simulateur/ioctl_pty.c -ldl
 * Use:   LD_PRELOAD=/abs/path/ioctl_pty.so mono ...
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>
#include <unistd.h>

#define NB_FD 1024
static int lignes[NB_FD];

int ioctl(int fd, unsigned long requete, ...)
{
    static int (*ioctl_reel)(int, unsigned long, ...) = 0;
    va_list ap;
    void *arg;
    int r, *v;

    va_start(ap, requete);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!ioctl_reel)
        ioctl_reel = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    r = ioctl_reel(fd, requete, arg);
    if (r == 0 || errno != ENOTTY || fd < 0 || fd >= NB_FD || !isatty(fd))
        return r;
    if (requete != TIOCMGET && requete != TIOCMSET && requete != TIOCMBIS && requete != TIOCMBIC)
    {
        errno = ENOTTY;
        return r;
    }
    v = (int *)arg;
    switch (requete)
    {
    case TIOCMGET: *v = lignes[fd] | TIOCM_CTS | TIOCM_DSR | TIOCM_CD; break;
    case TIOCMSET: lignes[fd] = *v & (TIOCM_DTR | TIOCM_RTS); break;
    case TIOCMBIS: lignes[fd] |= *v & (TIOCM_DTR | TIOCM_RTS); break;
    case TIOCMBIC: lignes[fd] &= ~*v; break;
    }
    errno = 0;
    return 0;
}
