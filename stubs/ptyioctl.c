/* Stand-in for the modem lines and output queue of a real serial port: lets Mono's SerialPort use a pty.
   LD_PRELOAD library; answers TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC with success when the real ioctl fails.
   A pty reports no bytes waiting to be written, so the program cannot wait for its output to leave
   before it discards the output queue; tcflush keeps that output instead of throwing it away. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>

typedef int (*ioctl_fn)(int, unsigned long, ...);

int ioctl(int fd, unsigned long request, ...)
{
	static ioctl_fn real_ioctl;
	va_list ap;
	void *arg;
	int rc, saved_errno = errno;

	va_start(ap, request);
	arg = va_arg(ap, void *);
	va_end(ap);

	if (!real_ioctl)
		real_ioctl = (ioctl_fn)dlsym(RTLD_NEXT, "ioctl");

	rc = real_ioctl(fd, request, arg);
	if (rc != -1)
		return rc;

	switch (request) {
	case TIOCMGET:
		errno = saved_errno;
		if (arg)
			*(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
		return 0;
	case TIOCMSET:
	case TIOCMBIS:
	case TIOCMBIC:
		errno = saved_errno;
		return 0;
	default:
		return rc;
	}
}

int tcflush(int fd, int queue)
{
	static int (*real_tcflush)(int, int);

	if (!real_tcflush)
		real_tcflush = (int (*)(int, int))dlsym(RTLD_NEXT, "tcflush");
	if (queue == TCOFLUSH)
		return 0;
	return real_tcflush(fd, queue == TCIOFLUSH ? TCIFLUSH : queue);
}
