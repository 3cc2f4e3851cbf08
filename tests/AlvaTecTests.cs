/*
 * Tests the formula parser and the curve-fitting classes. Each parser test registers fixed series
 * and an input in the static WOLexemes tables, evaluates formulas, and compares the results within
 * a tolerance. The collection attribute keeps parser test classes from running at the same time.
 * Each fit test builds points from known coefficients, runs the fit, and checks that the fit
 * returns those coefficients.
 */
using System;
using System.Collections.Generic;
using AlvaTec;
using Xunit;

namespace Fensanix.Tests
{
    /// <summary>
    /// The parser keeps its state in statics (WOLexemes, WOParserFonctionnement, WOParser.Erreur),
    /// so every test class that parses must be in this collection to run one at a time.
    /// </summary>
    [CollectionDefinition("WOParser")]
    public class WOParserCollection
    {
    }

    /// <summary>
    /// Formulas over series, the way PODocument calls them: series registered with WOLexemes
    /// (value list under the name, raw list under name + "_____c", as POSerie does), inputs with
    /// AjouteEntree. Needs LANG=fr_FR.UTF-8 like the program.
    /// </summary>
    [Collection("WOParser")]
    public class AlvaTecParserTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so each test gets a fresh parser and a
        /// fresh run of the constructor and Dispose.
        /// </summary>
        private readonly WOParser m_Parser = new WOParser();

        public AlvaTecParserTests()
        {
            // Dispose runs first so that series or inputs left by an earlier test are cleared
            // before the same names are registered again.
            Dispose();
            WOLexemes.AjouteListe("xa", new List<double> { 0, 1, 2, 3 });
            // The raw list gives ParserListe with true different results from the value list:
            // 2*xa+1 becomes 1, 21, 41, 61 instead of 1, 3, 5, 7.
            WOLexemes.AjouteListe("xa_____c", new List<double> { 0, 10, 20, 30 });
            WOLexemes.AjouteListe("ya", new List<double> { 0, 1, 2, 3 });
            WOLexemes.AjouteListe("ta", new List<double> { 0, 1, 2, 3, 4, 5, 6, 7 });
            // sa has jumps both up and down, so the derivative and the per-block functions give
            // results that differ from point to point.
            WOLexemes.AjouteListe("sa", new List<double> { 0, 4, 2, 0, 4, 2, 0, 0 });
            WOLexemes.AjouteEntree("capta");
        }

        public void Dispose()
        {
            foreach (string t_nom in new[] { "xa", "ya", "ta", "sa" }) WOLexemes.SupprimeListe(t_nom);
            WOLexemes.SupprimeEntree("capta");
        }

        /// <summary>
        /// Checks the count first, then each value to 9 decimal places, so an extra or missing
        /// point fails even when the shared values match.
        /// </summary>
        private static void Egales(double[] _attendu, List<double> _obtenu)
        {
            Assert.Equal(_attendu.Length, _obtenu.Count);
            for (int i = 0; i < _attendu.Length; i++) Assert.Equal(_attendu[i], _obtenu[i], 9);
        }

        /// <summary>
        /// "-2 puissance 2" giving -4 shows that the power binds tighter than the unary minus, so
        /// the formula reads as -(2²).
        /// </summary>
        [Theory]
        [InlineData("1-2*3", -5)]
        [InlineData("10-6/2", 7)]
        [InlineData("2*3-1", 5)]
        [InlineData("8/2-2", 2)]
        [InlineData("2+3*4", 14)]
        [InlineData("(1+2)*3", 9)]
        [InlineData("-2 puissance 2", -4)]
        [InlineData("0.5+0.25", 0.75)]
        [InlineData("2*pi", 2 * Math.PI)]
        public void ParserSimple_GivesTheUsualPrecedenceAndDecimals(string _formule, double _attendu)
        {
            Egales(new[] { _attendu }, m_Parser.ParserSimple(_formule));
        }

        [Fact]
        public void ParserListe_EvaluatesAFormulaOverSeriesOnValuesOrRawValues()
        {
            // Index 2 traced: xa*2-ya-1 = 4-2-1 = 1.
            Egales(new double[] { 1, 3, 5, 7 }, m_Parser.ParserListe("2*xa+1", false));
            Egales(new double[] { -1, 0, 1, 2 }, m_Parser.ParserListe("xa*2-ya-1", false));
            Egales(new double[] { 1, 21, 41, 61 }, m_Parser.ParserListe("2*xa+1", true));
        }

        [Fact]
        public void ParserListePartielle_AppendsTheWindowOrReplacesWithAWholeCumulativeResult()
        {
            List<double> t_valeurs = new List<double> { 99 };
            // Start 2 and count 3 evaluate indices 2 to 4 of ta (2, 3, 4 → 5, 7, 9) and append
            // them after the existing 99.
            m_Parser.ParserListePartielle("2*ta+1", t_valeurs, 2, 3, false);
            Egales(new double[] { 99, 5, 7, 9 }, t_valeurs);

            t_valeurs = new List<double> { 99 };
            // A constant has no series length, so it is repeated once per window index.
            m_Parser.ParserListePartielle("2+3", t_valeurs, 2, 3, false);
            Egales(new double[] { 99, 5, 5, 5 }, t_valeurs);

            t_valeurs = new List<double> { 99 };
            // A cumulative function is recomputed from index 0 to the window end (5 points) and
            // replaces the whole list, 99 included. The trapezoid integral of t gives t²/2: 0,
            // 0.5, 2, 4.5, 8.
            m_Parser.ParserListePartielle("cumul(ta,ta)", t_valeurs, 2, 3, false);
            Egales(new double[] { 0, 0.5, 2, 4.5, 8 }, t_valeurs);
        }

        [Fact]
        public void TrouveListeEtTrouveEntree_NameTheSeriesAndInputsAFormulaUses()
        {
            // xa appears twice in the formula but is listed once, in order of first appearance.
            Assert.Equal(new[] { "xa", "ya" }, m_Parser.TrouveListe("2*xa+cumul(xa,ya)"));
            Assert.Equal(new[] { "capta" }, m_Parser.TrouveEntree("capta*2+xa"));
            // Function names such as sin are not counted as inputs.
            Assert.Empty(m_Parser.TrouveEntree("sin(xa)"));
        }

        /// <summary>
        /// A null message means only the throw is checked, because the parser reports those syntax
        /// errors without a fixed text.
        /// </summary>
        [Theory]
        [InlineData("2*inconnu+1", "inconnu n'est pas connu.")]
        [InlineData("sin(xa,2)", "Nombre de paramètre incorrect pour sin")]
        [InlineData("derive(xa)", "Nombre de paramètres incorrects pour derive")]
        [InlineData("xa+(2", null)]
        [InlineData("1 2", null)]
        public void AWrongFormulaThrowsAndSetsErreur(string _formule, string _erreur)
        {
            Assert.ThrowsAny<Exception>(() => m_Parser.ParserListe(_formule, false));
            if (_erreur != null) Assert.Equal(_erreur, WOParser.Erreur);
        }

        /// <summary>
        /// For deriv, each point after the first is the difference sa[i]-sa[i-1] over unit steps of
        /// ta, and the first point takes the third argument, 9. For hist, each group of four gets
        /// its mean: (0+1+2+3)/4 = 1.5. For moyenne, groups of three give one mean each, and the
        /// last group holds only 6 and 7, so its mean is 6.5.
        /// </summary>
        [Theory]
        [InlineData("cumul(xa,ya)", new double[] { 0, 0.5, 2, 4.5 })]
        [InlineData("deriv(ta,sa,9)", new double[] { 9, 4, -2, -2, 4, -2, -2, 0 })]
        [InlineData("hist(ta,ta,4)", new double[] { 1.5, 1.5, 1.5, 1.5, 5.5, 5.5, 5.5, 5.5 })]
        [InlineData("rm(ta,sa,4)", new double[] { 1, 1, 1, 1, 1, 1, 1, 1 })]
        [InlineData("rm(ta,sa,8)", new double[] { 2, 2, 2, 2, 2, 2, 2, 2 })]
        [InlineData("moyenne(ta,3)", new double[] { 1, 4, 6.5 })]
        [InlineData("neg(xa-2)", new double[] { -2, -1, 0, 0 })]
        [InlineData("pos(xa-2)", new double[] { 0, 0, 0, 1 })]
        public void ListFunctions(string _formule, double[] _attendu)
        {
            Egales(_attendu, m_Parser.ParserListe(_formule, false));
        }

        /// <summary>
        /// log is base 10 and ln is natural. rac keeps the sign of its argument, so rac(-9) gives
        /// -3, while racine(9) gives 3.
        /// </summary>
        [Theory]
        [InlineData("abs(-2)", 2)]
        [InlineData("sin(pi/2)", 1)]
        [InlineData("cos(0)", 1)]
        [InlineData("tan(pi/4)", 1)]
        [InlineData("ln(e)", 1)]
        [InlineData("log(100)", 2)]
        [InlineData("exp(1)", Math.E)]
        [InlineData("racine(9)", 3)]
        [InlineData("rac(-9)", -3)]
        [InlineData("pos(-3)", 0)]
        [InlineData("neg(-3)", -3)]
        [InlineData("2 puissance 10", 1024)]
        public void MathsFunctionsOnANumber(string _formule, double _attendu)
        {
            List<double> t_resultat = m_Parser.ParserSimple(_formule);
            // A formula without series must give exactly one value.
            Assert.Single(t_resultat);
            Assert.Equal(_attendu, t_resultat[0], 12);
        }

        [Theory]
        [InlineData("abs(xa-2)", new double[] { 2, 1, 0, 1 })]
        [InlineData("racine(xa*xa)", new double[] { 0, 1, 2, 3 })]
        [InlineData("rac(xa-2)", new double[] { -1.4142135623731, -1, 0, 1 })]
        [InlineData("ln(exp(xa))", new double[] { 0, 1, 2, 3 })]
        [InlineData("log(xa+1)", new double[] { 0, 0.301029995663981, 0.477121254719662, 0.602059991327962 })]
        [InlineData("sin(xa*pi/2)", new double[] { 0, 1, 0, -1 })]
        [InlineData("cos(xa*pi)", new double[] { 1, -1, 1, -1 })]
        [InlineData("tan(xa*pi/12)", new double[] { 0, 0.267949192431123, 0.577350269189626, 1 })]
        [InlineData("xa puissance 2", new double[] { 0, 1, 4, 9 })]
        [InlineData("-(xa+1)", new double[] { -1, -2, -3, -4 })]
        [InlineData("12/(xa+1)", new double[] { 12, 6, 4, 3 })]
        public void MathsFunctionsOnASeries(string _formule, double[] _attendu)
        {
            Egales(_attendu, m_Parser.ParserListe(_formule, false));
        }
    }

    /// <summary>
    /// Each fitting class on points made from known coefficients gives them back. The linear
    /// ones are run twice on the same object, as their sums must restart at each fit.
    /// </summary>
    public class AlvaTecFitTests
    {
        private static List<double> Abscisses(double _debut, double _pas, int _nombre)
        {
            List<double> t_liste = new List<double>();
            for (int i = 0; i < _nombre; i++) t_liste.Add(_debut + i * _pas);
            return t_liste;
        }

        private static List<double> Image(List<double> _x, Func<double, double> _f)
        {
            return _x.ConvertAll(v => _f(v));
        }

        /// <summary>
        /// The abscissas -5 to 5 are symmetric about zero, so odd power sums such as Σx and Σx³ are
        /// zero.
        /// </summary>
        private static readonly List<double> m_X = Abscisses(-5, 1, 11);

        [Fact]
        public void Affine()
        {
            WOFensanixationAffine t_fit = new WOFensanixationAffine(m_X, Image(m_X, v => 2 * v + 1));
            t_fit.LanceFensanixation();
            t_fit.LanceFensanixation();
            Assert.Equal(2, t_fit.A, 9);
            Assert.Equal(1, t_fit.B, 9);
            // Exact points give a correlation of exactly 1.
            Assert.Equal(1, t_fit.Correlation, 9);
        }

        [Fact]
        public void Lineaire()
        {
            WOFensanixationLineaire t_fit = new WOFensanixationLineaire(m_X, Image(m_X, v => 3 * v));
            t_fit.LanceFensanixation();
            t_fit.LanceFensanixation();
            Assert.Equal(3, t_fit.A, 9);
            Assert.Equal(0, t_fit.B, 9);
            // Least squares through the origin: y = 2x + 1 on x = 1..5 gives Σxy/Σx² = 125/55.
            List<double> t_x = Abscisses(1, 1, 5);
            t_fit = new WOFensanixationLineaire(t_x, Image(t_x, v => 2 * v + 1));
            t_fit.LanceFensanixation();
            Assert.Equal(125.0 / 55.0, t_fit.A, 9);
            Assert.Equal(0, t_fit.B, 9);
        }

        [Fact]
        public void Exponentielle()
        {
            // Model y = B·exp(A·x), so A is the rate (0.5) and B is the factor (2).
            WOFensanixationExponentielle t_fit = new WOFensanixationExponentielle(m_X, Image(m_X, v => 2 * Math.Exp(0.5 * v)));
            t_fit.LanceFensanixation();
            t_fit.LanceFensanixation();
            Assert.Equal(0.5, t_fit.A, 9);
            Assert.Equal(2, t_fit.B, 9);
        }

        [Fact]
        public void Polynomiale_OnAbscissesSymmetricAboutZero()
        {
            WOFensanixationPolynomiale t_fit = new WOFensanixationPolynomiale(m_X, Image(m_X, v => 1 - 2 * v + 0.5 * v * v));
            t_fit.DegrePolynome = 2;
            t_fit.LanceFensanixation();
            // Coefficients run from the constant term upward: 1 - 2x + 0.5x² gives {1, -2, 0.5}.
            Assert.Equal(new[] { 1, -2, 0.5 }, t_fit.Coefficients, new Proche(1e-9));
        }

        [Fact]
        public void Polynomiale_OnOrdinatesSummingToZero()
        {
            List<double> t_x = Abscisses(0, 1, 5);
            // No degree is set here. The ordinates -4, -2, 0, 2, 4 sum to zero, and the expected
            // two coefficients show a first-degree fit.
            WOFensanixationPolynomiale t_fit = new WOFensanixationPolynomiale(t_x, Image(t_x, v => 2 * v - 4));
            t_fit.LanceFensanixation();
            Assert.Equal(new double[] { -4, 2 }, t_fit.Coefficients, new Proche(1e-9));
        }

        [Fact]
        public void ExponentielleCharge()
        {
            // 41 points from 0 to 10 in steps of 0.25. In the model B(1-exp(-x/A))+Offset, A is
            // the time constant 2, B the amplitude 5, and Offset 1.
            List<double> t_x = Abscisses(0, 0.25, 41);
            WOFensanixationExponentielleCharge t_fit = new WOFensanixationExponentielleCharge(t_x, Image(t_x, v => 5 * (1 - Math.Exp(-v / 2)) + 1));
            t_fit.LanceFensanixation();
            // An empty ExceptionMessage shows that the iterative fit finished without an error.
            Assert.Equal("", t_fit.ExceptionMessage);
            Assert.Equal(5, t_fit.B, 6);
            Assert.Equal(2, t_fit.A, 6);
            Assert.Equal(1, t_fit.Offset, 6);
        }

        [Fact]
        public void ExponentielleDecharge_AlsoWithALargeAmplitude()
        {
            List<double> t_x = Abscisses(0, 0.25, 41);
            // An amplitude of 1000 checks that the fit still converges to the same time constant
            // and offset at a much larger scale.
            foreach (double t_amplitude in new[] { 5.0, 1000.0 })
            {
                WOFensanixationExponentielleDecharge t_fit = new WOFensanixationExponentielleDecharge(t_x, Image(t_x, v => t_amplitude * Math.Exp(-v / 2) + 1));
                t_fit.LanceFensanixation();
                Assert.Equal("", t_fit.ExceptionMessage);
                Assert.Equal(t_amplitude, t_fit.B, 6);
                Assert.Equal(2, t_fit.A, 6);
                Assert.Equal(1, t_fit.Offset, 6);
            }
        }

        [Fact]
        public void Sinus()
        {
            List<double> t_x = Abscisses(0, 0.1, 101);
            // 101 points over 0 to 10 cover a little more than three periods of sin(2x+0.5).
            WOFensanixationSinus t_fit = new WOFensanixationSinus(t_x, Image(t_x, v => 3 * Math.Sin(2 * v + 0.5) + 1));
            t_fit.LanceFensanixation();
            Assert.Equal(3, t_fit.A, 6);
            Assert.Equal(2, t_fit.B, 6);
            Assert.Equal(0.5, t_fit.Phi, 6);
            Assert.Equal(1, t_fit.Offset, 6);
            // An offset larger than the amplitude: the curve never crosses zero.
            t_fit = new WOFensanixationSinus(t_x, Image(t_x, v => Math.Sin(2 * v + 0.5) + 5));
            t_fit.LanceFensanixation();
            Assert.Equal(1, t_fit.A, 6);
            Assert.Equal(2, t_fit.B, 6);
            Assert.Equal(0.5, t_fit.Phi, 6);
            Assert.Equal(5, t_fit.Offset, 6);
        }

        /// <summary>
        /// Compares doubles within a fixed tolerance so that coefficient lists can be checked with
        /// Assert.Equal.
        /// </summary>
        private class Proche : IEqualityComparer<double>
        {
            private readonly double m_Ecart;
            public Proche(double _ecart) { m_Ecart = _ecart; }
            public bool Equals(double _a, double _b) { return Math.Abs(_a - _b) <= m_Ecart; }
            /// <summary>
            /// The constant hash puts every value in the same bucket, so equality depends only on
            /// the tolerance and not on the exact bits.
            /// </summary>
            public int GetHashCode(double _a) { return 0; }
        }
    }
}
