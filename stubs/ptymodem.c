/* Helper for the jury pads stand-in (juryPads.py): Mono 6.8's SerialPort.Open sets DTR/RTS through the
   modem-line ioctls, which a pty refuses (ENOTTY). Preloaded into mono (LD_PRELOAD), this answers them as done,
   so the program can open the pty like a serial port. Every other call goes to the real ioctl unchanged. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long req, ...)
{
  static int (*echt)(int, unsigned long, void *);
  va_list ap;
  va_start(ap, req);
  void *arg = va_arg(ap, void *);
  va_end(ap);
  if (!echt)
    echt = (int (*)(int, unsigned long, void *)) dlsym(RTLD_NEXT, "ioctl");
  int r = echt(fd, req, arg);
  if (r == -1 && errno == ENOTTY && (req == TIOCMGET || req == TIOCMSET || req == TIOCMBIS || req == TIOCMBIC))
  {
    if (req == TIOCMGET)
      *(int *) arg = 0;
    return 0;
  }
  return r;
}
