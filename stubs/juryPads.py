#!/usr/bin/env python3
# Stand-in for the jury pads (Jury-Tastaturen) on a serial port, as JurySerialGeraet and ComportTest read them.
# Makes a pty, links it where Mono's SerialPort.GetPortNames() finds it (default /dev/ttyUSB9), waits until a
# program opens it, then sends one line "<Platz>,<Wert>\n" per key press: from the arguments, else from standard
# input (several per line allowed). Afterwards it waits until the program closes the port, then removes the link.
# Mono 6.8 cannot open a pty as serial port by itself: start the program with LD_PRELOAD=<shim> (see ptymodem.c);
# this script builds the shim with cc and prints the line.
# Usage: juryPads.py [-g /dev/ttyUSB9] [-p 0.5] [2,7 1,8 ...]
import argparse, os, select, signal, subprocess, sys, tempfile, time, tty

ap = argparse.ArgumentParser(description='Jury-Tastaturen an einer seriellen Schnittstelle (Stand-in)')
ap.add_argument('-g', '--geraet', default='/dev/ttyUSB9', help='Name der Schnittstelle (Link auf die pty)')
ap.add_argument('-p', '--pause', type=float, default=0.5, help='Sekunden vor jedem Tastendruck')
ap.add_argument('tasten', nargs='*', help='Tastendrücke Platz,Wert, z.B. 2,7 1,8')
a = ap.parse_args()
signal.signal(signal.SIGINT, signal.default_int_handler)
signal.signal(signal.SIGTERM, lambda *x: sys.exit(0))
shim = os.path.join(tempfile.gettempdir(), 'ptymodem.so')
quelle = os.path.join(os.path.dirname(os.path.abspath(__file__)), 'ptymodem.c')
subprocess.run(['cc', '-shared', '-fPIC', '-o', shim, quelle, '-ldl'], check=True)

master, slave = os.openpty()
tty.setraw(slave)
name = os.ttyname(slave)
os.close(slave)
if os.path.lexists(a.geraet):
    os.remove(a.geraet)
os.symlink(name, a.geraet)
poll = select.poll()
poll.register(master, select.POLLIN)


def geschlossen():
    # POLLHUP am Master: niemand hat die Schnittstelle offen; Eingaben vom Programm (Echo) verwerfen
    ev = dict(poll.poll(0)).get(master, 0)
    if ev & select.POLLIN and not ev & select.POLLHUP:
        os.read(master, 1024)
    return bool(ev & select.POLLHUP)


try:
    print('%s (%s) bereit; Programm starten mit LD_PRELOAD=%s' % (a.geraet, name, shim), flush=True)
    print('warte bis ein Programm die Schnittstelle öffnet ...', flush=True)
    while geschlossen():
        time.sleep(0.1)
    print('geöffnet', flush=True)
    zeilen = [' '.join(a.tasten)] if a.tasten else sys.stdin
    for zeile in zeilen:
        for taste in zeile.split():
            time.sleep(a.pause)
            os.write(master, (taste + '\n').encode('ascii'))
            print('gesendet', taste, flush=True)
    print('warte bis das Programm die Schnittstelle schließt (Strg-C beendet) ...', flush=True)
    while not geschlossen():
        time.sleep(0.2)
except KeyboardInterrupt:
    pass
finally:
    os.remove(a.geraet)
    os.close(master)
