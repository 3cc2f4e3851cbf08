"""Stand-in for the hardware: one Brarenia station of the second generation, a MuBrarenia2 or a
BrareniaLab (--modele), played by simulateur.py as WODynamiqueCOMMuBrarenia2 and
WODynamiqueCOMBrareniaLab speak to it through WORS232StationBrarenia2 and
WOCommandeBrarenia2.

115200 baud, binary commands and replies, no echo; silent at any other speed. Four connectors;
input k of the capsule on connector c is input c + 4k (0..7); the BrareniaLab adds its built-in
inputs 8..15 (U1, U2, U3 25 V/6 V, I1, I2, I3 250 mA/1 A). Analog words are the 12-bit count,
little-endian. What the code sends and reads:
  FE                  reset (leaves any acquisition); nothing comes back
  DE                  identification line ended by CR; after an acquisition command, '>' first
  80+m                outputs; nothing comes back
  72                  32 bytes: 8..11 parameter byte of connectors 0..3, 12..15 their codes
  40+n                analog input n now: 2 bytes
  D4 n 01             counter n now: 2 bytes (LE16, edges per second of the signal)
  6C t i s 0 TT       start trigger for the next acquisition: t=1 threshold on the i-th input of
                      the list, s=0 rising / 1 falling, TT the threshold count (LE16); t=0 none
  69 k NN FF DDD [r] i1..ik   acquisition of N points of the k inputs listed, every FRAC*DIV/r us
                      (r only on the BrareniaLab); the signals' t = 0 is this command
  6E                  N*k*2 bytes: the points from the trigger on, inputs in command order, each
                      sent once it has been measured
  6D                  stops the acquisition (sent also before each one); nothing comes back
  E5                  (BrareniaLab) 1 byte: 1 on mains power, 0 otherwise
  E0 78               (BrareniaLab, >= 1.09 on mains, before an acquisition) 1 byte, ignored
Options:
  --modele mu|lab   identification "mBRARENIA2 -2.03" or "ORPHYLAB BRARENIA -1.10" (the program
                    reads "ORPHYLAB" when it looks for a BrareniaLab, and lines up to one holding
                    "BRARENIA" after each acquisition)
  --ident TEXT      another identification line
  --secteur 0|1     BrareniaLab on mains power (default 1)
"""
import struct

from simulateur import code_brut, plages, valeur

BAUD = 115200
IDENT = {'mu': 'mBRARENIA2 -2.03', 'lab': 'ORPHYLAB BRARENIA -1.10'}
# BrareniaLab built-in inputs 8..15 (015 WOBrareniaLabCapsules.cs)
INTEGREES = {8: (-25, 25), 9: (-25, 25), 10: (-25, 25), 11: (-6, 6),
             12: (-0.25, 0.25), 13: (-0.25, 0.25), 14: (-0.25, 0.25), 15: (-1, 1)}


def options(p):
    p.add_argument('--modele', choices=sorted(IDENT), default='mu')
    p.add_argument('--ident')
    p.add_argument('--secteur', type=int, default=1)


class Appareil:
    def __init__(self, liaison, args):
        self.l, self.args = liaison, args
        self.lab = args.modele == 'lab'
        self.ident = args.ident or IDENT[args.modele]
        self.tampon = bytearray()
        self.synchro = None  # (input position in the list, rising, threshold count)
        self.acq = None      # dict(voies, n, intervalle (s), t_go, synchro)
        self.mesure = False  # an acquisition command was received; DE answers '>' first
        self.flux = None     # iterator of (due time, bytes) being sent
        self.suivant = None

    def brut(self, n, t):
        """12-bit count of input n at time t."""
        if self.lab and n in INTEGREES:
            vb, vh = INTEGREES[n]
        else:
            code, p = self.args.capsules.get(n % 4, (0, 0))
            pl = plages(code, p) or [(0, 1)]
            vb, vh = pl[min(n // 4, len(pl) - 1)]
        return code_brut(valeur(self.args, n, t), vb, vh, 12)

    def longueur(self, c):
        """Length of the command starting c, or None while it is incomplete."""
        if c[0] == 0x69:
            return 9 + (1 if self.lab else 0) + c[1] if len(c) > 1 else None
        return {0x6C: 7, 0xD4: 3, 0xE0: 2}.get(c[0], 1)

    def recoit(self, octets):
        if self.l.baud() != BAUD:
            self.tampon.clear()
            return
        self.tampon += octets
        while self.tampon:
            n = self.longueur(self.tampon)
            if n is None or len(self.tampon) < n:
                return
            c = bytes(self.tampon[:n])
            del self.tampon[:n]
            self.commande(c)

    def commande(self, c):
        t = self.l.temps()
        o = c[0]
        if o == 0xFE:
            self.arrete()
            self.mesure = False
        elif o == 0xDE:
            self.arrete()
            self.l.ecrit((b'>' if self.mesure else b'') + self.ident.encode('latin-1') + b'\r')
            self.mesure = False
        elif o == 0x72:
            con = [self.args.capsules.get(i, (0, 0)) for i in range(4)]
            self.l.ecrit(bytes(8) + bytes(p for _, p in con) + bytes(k for k, _ in con) + bytes(16))
        elif 0x40 <= o < 0x50:
            self.l.ecrit(struct.pack('<H', self.brut(o - 0x40, t)))
        elif o == 0xD4:
            self.l.ecrit(struct.pack('<H', max(0, min(65535, int(round(valeur(self.args, c[1], t)))))))
        elif o == 0x6C:
            self.synchro = (c[2], c[3] == 0, c[5] | c[6] << 8) if c[1] == 1 else None
        elif o == 0x69:
            k, n, frac = c[1], c[2] | c[3] << 8, c[4] | c[5] << 8
            div = c[6] | c[7] << 8 | c[8] << 16
            r = c[9] if self.lab else 1
            self.arrete()
            self.acq = {'voies': list(c[-k:]), 'n': n, 'intervalle': frac * div / r * 1e-6,
                        't_go': t, 'synchro': self.synchro}
            self.mesure = True
        elif o == 0x6E and self.acq:
            self.flux, self.suivant = self.resultats(), None
        elif o == 0x6D:
            self.arrete()
        elif o == 0xE5 and self.lab:
            self.l.ecrit(bytes([1 if self.args.secteur else 0]))
        elif o == 0xE0 and self.lab:
            self.l.ecrit(bytes([1]))
        # 80+m (outputs) and anything else: no reply

    def arrete(self):
        self.acq = None
        self.flux, self.suivant = None, None

    def resultats(self):
        """The N points from the trigger on (the first sample that crosses the threshold), each
        once measured; before the trigger, nothing is sent."""
        a = self.acq
        dt, voies, s = a['intervalle'], a['voies'], a['synchro']
        j = 0
        if s:
            i, montant, seuil = s
            avant = self.brut(voies[i], 0)
            while True:
                j += 1
                yield a['t_go'] + j * dt, b''
                apres = self.brut(voies[i], j * dt)
                if (avant < seuil <= apres) if montant else (avant > seuil >= apres):
                    break
                avant = apres
        for p in range(j, j + a['n']):
            yield a['t_go'] + p * dt, b''.join(struct.pack('<H', self.brut(v, p * dt)) for v in voies)

    def tic(self):
        maintenant = self.l.temps()
        while self.flux:
            if self.suivant is None:
                self.suivant = next(self.flux, None)
                if self.suivant is None:
                    self.flux = None
                    break
            if self.suivant[0] > maintenant:
                break
            self.l.ecrit(self.suivant[1])
            self.suivant = None
