"""Stand-in for the hardware: one Multimex station (one capsule, on connector 0), played by
simulateur.py as WODynamiqueCOMMultimex and WOCommandeMultimex speak to it.

9600 baud, text commands ended by CR, binary replies; silent at any other speed. Byte 0xDE alone
asks for the identification line. Analog words are the 10-bit count << 6, little-endian; counters
(frequency, edges) are plain LE16 counts. Options:
  --ident TEXT         identification line (default MULTIMEX-2.05)
  --memoire K[:DT]     K records in the station's memory (ZMEMO), the signal of input 0 every DT s,
                       kept in the unit the capsule shows (°C, mA, hPa...)
"""
import struct

from simulateur import code_brut, plages, valeur

BAUD = 9600

# The memory keeps input 0 in the unit its capsule shows (the program takes the records as shown
# values): the SI value times the unit and prefix factor, less 273 in degrees Celsius; key (code, p).
AFFICHAGE = {(35, 0): 7.5006376e-4, (42, 0): 1e3, (48, 0): 1e-2, (59, 0): 1e3, (96, 0): 1e3,
             (111, 0): 1e3, (121, 0): 1e3, (121, 1): 57.29577951, (134, 0): 1e3, (141, 0): 1e3,
             (141, 1): 1e-3, (163, 1): 1e3, (206, 0): 1e-2, (213, 0): 1e-2, (239, 0): 1e3}
CELSIUS = {(54, 1), (130, 1), (163, 0), (169, 0), (179, 0)}


def options(p):
    p.add_argument('--ident', default='MULTIMEX-2.05')
    p.add_argument('--memoire', default='0')


def mot(n):
    return struct.pack('<H', max(0, min(65535, int(round(n)))))


class Appareil:
    def __init__(self, liaison, args):
        self.l, self.args = liaison, args
        self.tampon = bytearray()
        self.acq = None      # timed acquisition: dict(voies, intervalle (s), n, t_go)
        self.flux = None     # iterator of (due time, bytes) being sent
        self.suivant = None
        k, dt = (args.memoire + ':1').split(':')[:2]
        self.memoire = [valeur(args, 0, i * float(dt)) for i in range(int(k))]

    # The capsule on connector 0, read live (--capsules plugs and unplugs it while running).
    code = property(lambda self: self.args.capsules.get(0, (0, 0))[0])
    p = property(lambda self: self.args.capsules.get(0, (0, 0))[1])
    plages = property(lambda self: plages(self.code, self.p) or [(0, 1)])

    # -- what one input reads at time t (acquisition channels may be ('f', n): edges counted
    #    during the interval)
    def analogique(self, n, t):
        vb, vh = self.plages[min(n, len(self.plages) - 1)]
        return mot(code_brut(valeur(self.args, n, t), vb, vh, 10) << 6)

    def echantillon(self, voie, t, intervalle):
        if isinstance(voie, tuple):
            return mot(valeur(self.args, voie[1], t) * intervalle)
        return self.analogique(voie, t)

    def radar(self, t):
        return mot((valeur(self.args, 0, t) / 170.0 - 320e-6) / 25e-6)

    def recoit(self, octets):
        if self.l.baud() != BAUD:
            self.tampon.clear()
            return
        for b in octets:
            if b == 0xDE and not self.tampon:
                self.ligne(self.args.ident)
            elif b == 13:
                self.commande(self.tampon.decode('latin-1').split())
                self.tampon.clear()
            else:
                self.tampon.append(b)

    def ligne(self, texte):
        self.l.ecrit(texte.encode('latin-1') + b'\r')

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

    def envoie(self, flux):
        self.flux, self.suivant = flux, None

    def arrete(self):
        self.acq = None
        self.envoie(None)

    def commande(self, mots):
        if not mots:
            return
        c, a = mots[0], [int(x) for x in mots[1:] if x.lstrip('-').isdigit()]
        t = self.l.temps()
        if c == 'ZEA':
            self.l.ecrit(self.analogique(a[0], t))
        elif c == 'ZFREQ':
            self.l.ecrit(mot(valeur(self.args, a[0], t)))
        elif c == 'ZEBIT':
            self.l.ecrit(bytes([1 if valeur(self.args, a[0], t) >= 0.5 else 0]))
        elif c == 'ZRADAR':
            self.l.ecrit(self.radar(t))
        elif c == 'ZRECO':
            self.l.ecrit(bytes([0, 0, self.p, self.code, 0, 0, 0, 0]))
        elif c == 'ZMEMO':
            self.l.ecrit(self.zmemo())
        elif c == 'ZRAZRAM':
            self.memoire = []
        elif c == 'ZIDENT':
            self.ligne(self.args.ident)
        elif c == 'ZRESET' or (c[:4] in ('ZAPL', 'ZAPR', 'ZPEF') and not a):
            # reset, or the first word of an acquisition command alone: stop the acquisition
            self.arrete()
        elif c in ('ZAPL1', 'ZAPR1'):
            self.prepare([a[0]], a[1], a[2] * (a[3] if c == 'ZAPL1' else 1) * 1e-6)
        elif c in ('ZAPL2', 'ZAPR2'):
            self.prepare([0, 1], a[0], a[1] * (a[2] if c == 'ZAPL2' else 1) * 1e-6)
        elif c == 'ZAPLEF':
            self.prepare([a[0], ('f', a[1])], a[2], a[3] * a[4] * 1e-6)
        elif c == 'ZPEF':
            self.prepare([('f', 0)], a[0], a[1] * a[2] * 1e-3)
        elif c in ('ZGOI', 'ZGOF', 'ZGOEF'):
            if c == 'ZGOEF' and self.acq:
                self.acq['voies'] = [('f', a[0])]
            if self.acq:
                self.acq['t_go'] = t
        elif c == 'ZRESUL!' and self.acq and 't_go' in self.acq:
            self.envoie(self.resultats(a[0], a[1]))
        elif c == 'ZRADARAUTO':
            self.envoie((t + i * 0.03277, self.radar(i * 0.03277)) for i in range(1 << 30))
        elif c == 'ZRADARS':
            self.envoie(None)
        elif c == 'ZLCODINC':
            self.envoie(self.codinc(t))
        elif c == 'ZSCODINC':
            self.envoie(None)
            self.l.ecrit(mot(self.nb_codinc))
        # ZBIN, ZFORMAT, ZSBLOC, ZRPOSITION, ZCONFEF, ZCODINC: settings, no reply

    def prepare(self, voies, n, intervalle):
        self.envoie(None)
        self.acq = {'voies': voies, 'n': n, 'intervalle': intervalle}

    def resultats(self, debut, nombre):
        """Samples debut..debut+nombre-1 (interleaved by point), each once it has been measured."""
        a = self.acq
        nb = len(a['voies'])
        for k in range(debut, min(debut + nombre, a['n'] * nb)):
            j, v = divmod(k, nb)
            t = j * a['intervalle']
            yield a['t_go'] + t, self.echantillon(a['voies'][v], t, a['intervalle'])

    def codinc(self, t0):
        """Fork records every 20 ms: clock in 125 ns ticks (low word, high word), then the
        position 30000 + 2*x/pas, x being the signal of input 0 in metres (pas 3.5 mm)."""
        self.nb_codinc = 0
        for i in range(1 << 30):
            self.nb_codinc = i + 1
            tics = int(i * 0.02 / 125e-9)
            yield t0 + i * 0.02, struct.pack('<HHH', tics & 0xFFFF, (tics >> 16) & 0xFFFF,
                                             max(0, min(65535, 30000 + int(round(2 * valeur(self.args, 0, i * 0.02) / 0.0035)))))

    nb_codinc = 0

    def zmemo(self):
        """[count LE16] then 13-byte records: range, code, input, max and min as integer part and
        fractional digits (LE16 each, negatives in two's complement), then count/1023 << 6."""
        cle = (self.code, self.p)
        affiche = lambda v: round((v - 273 * (cle in CELSIUS)) * AFFICHAGE.get(cle, 1), 6)
        vb, vh = (affiche(b) for b in self.plages[0])
        sortie = bytearray(struct.pack('<H', len(self.memoire)))
        for v in map(affiche, self.memoire):
            sortie += bytes([self.p, self.code, 0])
            for borne in (vh, vb):
                ent = int(borne)
                frac = ('%g' % abs(borne - ent)).split('.')[-1] if borne != ent else '0'
                sortie += struct.pack('<HH', ent & 0xFFFF, int(frac))
            brut = max(0, min(1023, int(round((v - vb) / (vh - vb) * 1023))))
            sortie += struct.pack('<H', brut << 6)
        return bytes(sortie)
