"""Stand-in for the hardware: a Lutron meter (PH-207, YK-2001PH or DO-5519), played by
simulateur.py as WOLutron reads it.

The meter receives nothing: it streams what it displays, one 16-byte frame per display, at 9600 baud
8-N-1 (nothing legible, so nothing sent, while the program's side is at another speed):
  STX, '4', display ('1' upper, '2' lower), unit id (2 digits), polarity ('0' +, '1' -),
  decimal count ('0'-'3'), 8 digits, CR.
Displays and their unit ids, per --modele:
  ph207   upper: input 0 as --mesure pH (id 05) or mV (id 18)
  yk2001  upper: input 0 as --mesure pH (05), mV (18) or mS (14); lower: input 1, degC (01)
  do5519  upper: input 0, O2 as --oxygene dissous (mg/L, id 07) or air (%, id 06);
          lower: input 1, degC (01)
Signals (--signal) are in the unit the meter displays (pH, mV, mS, mg/L or %, degC), rounded
to its resolution. Options:
  --modele ph207|yk2001|do5519
  --mesure pH|mV|mS          (default pH)
  --oxygene dissous|air      (default dissous)
  --periode S                seconds between two displays (default 0.2)
  --arret S                  the meter stops streaming S seconds after it started (switched off)
"""
from simulateur import valeur

BAUD = 9600
# unit: (id, decimals)
UNITES = {'pH': ('05', 2), 'mV': ('18', 0), 'mS': ('14', 2), 'dissous': ('07', 1),
          'air': ('06', 1), 'degC': ('01', 1)}


def options(p):
    p.add_argument('--modele', required=True, choices=('ph207', 'yk2001', 'do5519'))
    p.add_argument('--mesure', default='pH', choices=('pH', 'mV', 'mS'))
    p.add_argument('--oxygene', default='dissous', choices=('dissous', 'air'))
    p.add_argument('--periode', type=float, default=0.2)
    p.add_argument('--arret', type=float)


def trame(affichage, unite, v):
    ident, dp = UNITES[unite]
    chiffres = min(99999999, int(round(abs(v) * 10 ** dp)))
    return ('\x024%d%s%d%d%08d\r' % (affichage, ident, 1 if v < 0 else 0, dp, chiffres)).encode('ascii')


class Appareil:
    def __init__(self, liaison, args):
        self.l, self.args = liaison, args
        if args.modele == 'ph207' and args.mesure == 'mS':
            raise SystemExit('le PH-207 ne mesure pas la conductivité')
        haut = args.oxygene if args.modele == 'do5519' else args.mesure
        self.affichages = [(1, haut, 0)] + ([(2, 'degC', 1)] if args.modele != 'ph207' else [])
        self.suivant = 0.0

    def recoit(self, octets):
        pass

    def tic(self):
        t = self.l.temps()
        if t < self.suivant or (self.args.arret is not None and t >= self.args.arret):
            return
        self.suivant = t + self.args.periode
        if self.l.baud() != BAUD:
            return
        for affichage, unite, n in self.affichages:
            self.l.ecrit(trame(affichage, unite, valeur(self.args, n, t)))
