"""Stand-in for the hardware: one Brarenia station of the first generation, a MuBrarenia or a
BrareniaPortable (--modele), played by simulateur.py as WODynamiqueCOMMuBrarenia and
WODynamiqueCOMBrareniaPortable speak to it through WORS232StationBrarenia and
WOCommandeBrarenia.

9600 baud, text commands ended by CR, binary replies, no echo; silent at any other speed. Byte
0xDE alone asks for the identification line. Four connectors; input k of the capsule on
connector c is input c + 4k (0..7). What the code reads:
  ZRECO            32 bytes: 8..11 parameter byte of connectors 0..3, 12..15 their codes
  '@'+n (one letter) analog input n now: 2 bytes, the 10-bit count << 6, little-endian
  ZRADAR, ZFREQ n 1  2 bytes, LE16 (radar echo count, frequency count)
  ZAPL1 n N P B, ZAPR1 n N I           one input, interval P*B or I us
  ZAPLk g N P B, ZAPRk g N I (k=2..4)  inputs 4g .. 4g+k-1
  ZAPS k N P B i1..ik                  the k inputs listed, in that order
  ZAPL8 0 N P B P B                    the 8 inputs 0..7
  ZAPLEF a f N P E                     input a and the edges of f, interval P*E us (4-byte points)
  ZPEF N P B + ZGOEF n                 edges of input n counted per P*B ms
  ZGOI / ZGOF n / ZGOEF n              start (t = 0 of the signals); nothing comes back
  ZRESUL! s c      samples s..s+c-1 (point after point, inputs in command order), each sent once
                   it has been measured
  ZAPL, ZAPR, ZAPS, ZPEF... alone, ZRESET   stop; ZRADARAUTO/ZRADARS, ZLCODINC/ZSCODINC streams
  ZBIN, ZFORMAT, ZSBLOC, ZCONFEF, ZRPOSITION, ZCODINC: settings, no reply
Options:
  --modele mu|portable   identification "mBRARENIA -1.30" or "BRARENIA Portable 2 -2.10"
  --ident TEXT           another identification line
"""
import termios

from famille_multimex import Appareil as Multimex, mot
from simulateur import code_brut, plages, valeur

BAUD = 9600
IDENT = {'mu': 'mBRARENIA -1.30', 'portable': 'BRARENIA Portable 2 -2.10'}


def options(p):
    p.add_argument('--modele', choices=sorted(IDENT), default='mu')
    p.add_argument('--ident')


class Appareil(Multimex):
    """Shares the Multimex station's stream, acquisition and radar/fork handling; what differs
    is the identification, the four connectors, the letter readings and the command set."""

    def __init__(self, liaison, args):
        args.ident = args.ident or IDENT[args.modele]
        args.memoire = '0'
        Multimex.__init__(self, liaison, args)

    def analogique(self, n, t):
        code, p = self.args.capsules.get(n % 4, (0, 0))
        pl = plages(code, p) or [(0, 1)]
        vb, vh = pl[min(n // 4, len(pl) - 1)]
        return mot(code_brut(valeur(self.args, n, t), vb, vh, 10) << 6)

    def arrete(self):
        # The program closes and reopens its port after a stop or a reset, which empties a
        # serial port's receive buffer: what was sent and is still unread goes too.
        Multimex.arrete(self)
        self.l.sortie.clear()
        termios.tcflush(self.l.esclave, termios.TCIFLUSH)

    def commande(self, mots):
        c, a = (mots or [''])[0], [int(x) for x in mots[1:] if x.lstrip('-').isdigit()]
        if len(c) == 1 and 64 <= ord(c) < 72:
            self.l.ecrit(self.analogique(ord(c) - 64, self.l.temps()))
        elif c == 'ZRECO':
            con = [self.args.capsules.get(i, (0, 0)) for i in range(4)]
            self.l.ecrit(bytes(8) + bytes(p for _, p in con) + bytes(k for k, _ in con) + bytes(16))
        elif c[:4] in ('ZAPL', 'ZAPR', 'ZAPS') and not a:
            self.arrete()
        elif c[:4] in ('ZAPL', 'ZAPR') and c[4:] in ('2', '3', '4'):
            self.prepare([4 * a[0] + i for i in range(int(c[4]))], a[1],
                         a[2] * (a[3] if c[3] == 'L' else 1) * 1e-6)
        elif c == 'ZAPS':
            self.prepare(a[4:4 + a[0]], a[1], a[2] * a[3] * 1e-6)
        elif c == 'ZAPL8':
            self.prepare(list(range(8)), a[1], a[2] * a[3] * 1e-6)
        else:
            Multimex.commande(self, mots)
