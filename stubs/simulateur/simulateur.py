#!/usr/bin/env python3
"""Stand-in for the hardware: a device simulator for Fensanix (tests, and running the program
without the acquisition devices). It plays ONE device family on a pseudo-terminal linked as
/dev/ttyUSB<n> (a name Mono's SerialPort.GetPortNames lists), and answers the commands the way the
program's code reads them: exact byte counts, no echo, no extra bytes. Its measurements come from
signals given on the command line, encoded as the station decodes them. Python 3 standard library.

Usage:
    python3 simulateur.py FAMILLE [--port /dev/ttyUSB<n>] [--capsule C=CODE[:P]] ...
                          [--signal N=SPEC] ... [family options]
  FAMILLE   module famille_<FAMILLE>.py beside this file (multimex, ...)
  --port    link to create (default: the first free /dev/ttyUSB<n>); printed on stdout once ready
  --capsule capsule on connector C: recognition CODE and parameter/range byte P (default 0);
            several connectors: repeat the option
  --capsules FICHIER  capsules plugged and unplugged while running: the file holds the
            C=CODE[:P] of every capsule now plugged (blank or whitespace separated; empty: none)
            and is read again whenever its text changes (a missing file changes nothing);
            it replaces the --capsule options once read
  --signal  signal of input N (the input number the program uses, NumeroEntree), in the unit the
            program shows (SI; kelvin for temperatures; Hz for counters; m for radar/fork):
              V                        constant
              constante:V
              rampe:V0:PENTE           V0 + PENTE*t
              sinus:MOY:AMP:FREQ       MOY + AMP*sin(2*pi*FREQ*t)
            t in seconds: since the simulator started for immediate readings, since the start
            trigger for a timed acquisition. An input without --signal reads 0.
The simulator stops on SIGTERM/SIGINT and removes its link (that is "unplugging" the device).
The program needs the LD_PRELOAD library ioctl_pty.so (ioctl_pty.c) to open a pty with Mono.

Family interface (module famille_<nom>.py):
    def options(parser)          optional: add the family's own argparse options
    class Appareil:
        def __init__(self, liaison, args)
        def recoit(self, octets)  bytes the program wrote (any chunking; check liaison.baud())
        def tic(self)             called every few ms: send what is due (timed data, streams)
  liaison (class Liaison below): ecrit(bytes) queues bytes to the program; baud() is the baud
    rate the program set on its side of the pty; temps() is seconds since the start.
  args: the parsed options; args.capsules {connector: (code, p)}, args.signaux {input: f(t)}.
  Helpers here for the families: valeur(args, n, t), plages(code, p), code_brut(v, vb, vh, bits).
"""
import argparse
import importlib
import math
import os
import select
import signal
import sys
import termios
import time
import tty

# Ranges (ValeurBasse, ValeurHaute) of each analog input of the capsules, as WOCapsules
# declares them; key (recognition code, p) where p is the parameter byte (0, or 1 for "else").
PLAGES = {
    (35, 0): [(0, 25000)], (42, 0): [(-0.04, 0.04), (-0.004, 0.004)], (42, 1): [(0, 5000)],
    (48, 0): [(0, 150000)], (54, 1): [(243, 403)], (59, 0): [(-0.1, 0.1)], (59, 1): [(0, 1)],
    (70, 0): [(-2, 2)], (70, 1): [(0, 1)], (75, 1): [(0, 100000)], (80, 0): [(-6, 6)],
    (85, 0): [(0, 3)], (91, 0): [(-15, 15)], (91, 1): [(0, 150), (0, 15)], (96, 0): [(0, 0.015)],
    (102, 0): [(0, 15)], (102, 1): [(0, 3.5)], (111, 0): [(-0.02, 0.02)], (111, 1): [(0, 3.5)],
    (121, 0): [(-0.1, 0.1)], (121, 1): [(-2.967059728, 2.967059728)], (130, 1): [(263, 383)],
    (134, 0): [(-0.5, 0.5)], (141, 0): [(0, 0.5)], (141, 1): [(-1200, 1200)],
    (146, 0): [(-20, 20), (-2, 2)], (152, 0): [(0, 14)], (158, 0): [(0, 21)], (158, 1): [(0, 10)],
    (163, 0): [(273, 1523)], (163, 1): [(0, 0.1)], (169, 0): [(223, 323)], (178, 1): [(40, 140)],
    (179, 0): [(273, 373)], (188, 0): [(-1.75, 1.75), (0, 3.5)], (188, 1): [(0, 200)],
    (196, 0): [(0, 50000)], (201, 0): [(-5, 5)], (206, 0): [(-2000, 2000), (-100, 100)],
    (206, 1): [(0, 200), (200, 1000)], (213, 0): [(-1500, 1500), (-150, 150)],
    (213, 1): [(0, 1000)], (239, 0): [(0, 0.003)],
}


def plages(code, p):
    """Ranges of the capsule's analog inputs, or None (counter, fork, unknown)."""
    return PLAGES.get((code, p)) or PLAGES.get((code, 0 if p else 1))


def code_brut(v, vb, vh, bits):
    """Raw count the station turns back into v: VB + (VH-VB)*raw/2^bits, clamped to the ADC."""
    n = 1 << bits
    return max(0, min(n - 1, int(round((v - vb) / (vh - vb) * n))))


def signal_de(spec):
    """Parses one --signal SPEC into a function of t (seconds)."""
    champs = spec.split(':')
    try:
        v = float(champs[0])
        return lambda t: v
    except ValueError:
        forme, nb = champs[0], [float(x) for x in champs[1:]]
    if forme == 'constante':
        return lambda t: nb[0]
    if forme == 'rampe':
        return lambda t: nb[0] + nb[1] * t
    if forme == 'sinus':
        return lambda t: nb[0] + nb[1] * math.sin(2 * math.pi * nb[2] * t)
    raise argparse.ArgumentTypeError('signal inconnu: ' + spec)


def valeur(args, n, t):
    f = args.signaux.get(n)
    return f(t) if f else 0.0


VITESSES = {getattr(termios, 'B%d' % b): b for b in
            (1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200, 230400) if hasattr(termios, 'B%d' % b)}


class Liaison:
    """The simulator's side of the pty."""

    def __init__(self, maitre, esclave):
        self.maitre, self.esclave = maitre, esclave
        self.sortie = bytearray()
        self.t0 = time.monotonic()

    def ecrit(self, octets):
        self.sortie += octets

    def baud(self):
        # The program's SerialPort sets the speed on its side (the slave); read it there.
        return VITESSES.get(termios.tcgetattr(self.esclave)[5], 0)

    def temps(self):
        return time.monotonic() - self.t0


def cree_lien(port, cible):
    if port:
        os.symlink(cible, port)
        return port
    n = 0
    while True:
        lien = '/dev/ttyUSB%d' % n
        try:
            os.symlink(cible, lien)
            return lien
        except FileExistsError:
            n += 1


def main():
    ici = os.path.dirname(os.path.abspath(__file__))
    sys.path.insert(0, ici)
    sys.modules['simulateur'] = sys.modules[__name__]  # the families import the helpers
    p = argparse.ArgumentParser(description=__doc__.split('\n\n')[0])
    p.add_argument('famille')
    p.add_argument('--port')
    p.add_argument('--capsule', action='append', default=[])
    p.add_argument('--capsules', dest='capsules_fichier')
    p.add_argument('--signal', action='append', default=[])
    famille = p.parse_known_args()[0].famille
    module = importlib.import_module('famille_' + famille)
    if hasattr(module, 'options'):
        module.options(p)
    args = p.parse_args()
    args.capsules = {}

    def branche(liste):
        args.capsules.clear()
        for c in liste:
            con, code = c.split('=')
            code = [int(x) for x in code.split(':')] + [0]
            args.capsules[int(con)] = (code[0], code[1])
    branche(args.capsule)
    lu, relecture = None, 0

    def relit_capsules():
        """--capsules: the file's capsules replace the plugged ones when its text changed."""
        nonlocal lu
        try:
            with open(args.capsules_fichier) as f:
                texte = f.read()
        except OSError:
            return
        if texte != lu:
            lu = texte
            branche(texte.split())
    if args.capsules_fichier:
        relit_capsules()
    args.signaux = {int(s.split('=')[0]): signal_de(s.split('=', 1)[1]) for s in args.signal}

    maitre, esclave = os.openpty()
    # Raw: no echo, no CR/LF translation. The simulator keeps the slave open itself so that the
    # program may close and reopen the port, and so that it can read the baud rate set there.
    tty.setraw(esclave)
    os.set_blocking(maitre, False)
    liaison = Liaison(maitre, esclave)
    appareil = module.Appareil(liaison, args)
    lien = cree_lien(args.port, os.ttyname(esclave))

    def fin(*_):
        raise SystemExit(0)
    signal.signal(signal.SIGTERM, fin)
    signal.signal(signal.SIGINT, fin)
    try:
        print(lien, flush=True)
        while True:
            r, _, _ = select.select([maitre], [], [], 0.003)
            if r:
                try:
                    octets = os.read(maitre, 4096)
                except BlockingIOError:
                    octets = b''
                if octets:
                    appareil.recoit(octets)
            if args.capsules_fichier and liaison.temps() >= relecture:
                relecture = liaison.temps() + 0.05
                relit_capsules()
            appareil.tic()
            if liaison.sortie:
                try:
                    n = os.write(maitre, liaison.sortie)
                    del liaison.sortie[:n]
                except BlockingIOError:
                    pass
    finally:
        try:
            if os.readlink(lien) == os.ttyname(esclave):
                os.unlink(lien)
        except OSError:
            pass
        os.close(maitre)
        os.close(esclave)


if __name__ == '__main__':
    main()
