/*
 * Evaluates formulas over numbers and lists as an LR parser reduces them. For each reduction the
 * parser calls CUP_WOParser_do_action with a rule number, and the matching case reads the rule's
 * right-hand values from the symbol stack, computes a result and returns it in a new Symbol for
 * the left-hand side. Numbers travel between rules as text: each step parses it with double.Parse
 * and formats the result back with ToString. A LISTE token becomes a fresh name whose values are
 * stored in WOParserFonctionnement.ListesParser. List arithmetic is handed to WOFonctionsCalcul.
 * Static state on WOParserFonctionnement holds the slice bounds, the parameter-capture switch and
 * ListeRetour, which the WOResultat rules fill instead of returning a value.
 */
using System;
using System.Collections.Generic;
using TUVienna.CS_CUP.Runtime;
using AlvaTec;

/// <summary>
/// Holds the per-rule code the parser runs on each reduction; its one field is the parser
/// reference, and all other shared state is read and written through static members of WOParser and
/// WOParserFonctionnement.
/// </summary>
public class CUP_WOParser_actions
{
  private WOParser my_parser;
  public CUP_WOParser_actions(WOParser t_parser)
  {
    my_parser = t_parser;
  }
  /// <summary>
  /// Runs the action for one reduction. CUP_WOParser_act_num picks the rule, and CUP_WOParser_top
  /// indexes the topmost stack entry, so top-0 is the rule's last right-hand symbol and top-k is
  /// the symbol k places to its left. Each case builds a Symbol whose id names the left-hand side
  /// (0 start, 1 WOResultat, 2 WONombre, 3 the list rules). Its left position comes from the first
  /// right-hand symbol, its right position from the last, and its value is the computed RESULT.
  /// </summary>
  public Symbol CUP_WOParser_do_action(int CUP_WOParser_act_num,
    lr_parser CUP_WOParser_parser,
    System.Collections.Stack xstack1,
    int CUP_WOParser_top)
    {
      // Every read goes through elementAt with a non-negative offset below CUP_WOParser_top; the
      // stack is only read in this method, never pushed or popped.
      mStack xstack = new mStack(xstack1);
      /* Symbol object for return from actions */
      Symbol CUP_WOParser_result;

      /* select the action based on the action number */
      switch (CUP_WOParser_act_num)
      {
        /*. . . . . . . . . . . . . . . . . . . .*/
        case 32: // WONombre ::= FONCTION LP WONombre RP 
          {
            // Every branch of the inner switch either assigns RESULT or throws, so a returned
            // WONombre never carries the initial null.
            string RESULT =null;
            int xleft = ((Symbol)xstack.elementAt(CUP_WOParser_top-3)).left;
            int xright = ((Symbol)xstack.elementAt(CUP_WOParser_top-3)).right;
            // For FONCTION LP WONombre RP, top-3 is the function name, top-2 the opening
            // parenthesis, top-1 the inner number text and top-0 the closing parenthesis.
            string fonction = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-3)).value;
            int valeurleft = ((Symbol)xstack.elementAt(CUP_WOParser_top-1)).left;
            int valeurright = ((Symbol)xstack.elementAt(CUP_WOParser_top-1)).right;
            string valeur = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-1)).value;
 // The string switch matches names exactly and case-sensitively, so Sin or ABS fall into default
 // and throw.
 switch(fonction)
            {
                case "abs":
                    // Each branch parses the operand with double.Parse and formats with ToString,
                    // both under the current culture, so text produced by one rule can be parsed
                    // again by the next rule in the same culture.
                    RESULT = Math.Abs(double.Parse(valeur)).ToString();
                    break;
 case "sin":
                    RESULT = Math.Sin(double.Parse(valeur)).ToString();
                    break;
 case "cos":
                    RESULT = Math.Cos(double.Parse(valeur)).ToString();
                    break;
 case "ln":
                    // ln is the natural logarithm and log is base 10; Math.Log of 0 returns
                    // negative infinity and of a negative operand NaN, and these are formatted as
                    // text like any other result.
                    RESULT = Math.Log(double.Parse(valeur)).ToString();
                    break;
 case "log":
                    RESULT = Math.Log10(double.Parse(valeur)).ToString();
                    break;
 case "exp":
                    RESULT = Math.Exp(double.Parse(valeur)).ToString();
                    break;
 case "tan":
                    RESULT = Math.Tan(double.Parse(valeur)).ToString();
                    break;
 case "racine":
                    // Math.Sqrt returns NaN for a negative operand; the rac branch below avoids
                    // that by keeping the sign.
                    RESULT = Math.Sqrt(double.Parse(valeur)).ToString();
                    break;
 case "rac":
                    // rac takes the square root of the magnitude and restores the sign: -9 gives
                    // -3, 9 gives 3 and 0 gives 0.
                    double v = double.Parse(valeur);
                    if (v < 0) RESULT = (-Math.Sqrt(-v)).ToString();
                    else RESULT = (Math.Sqrt(v)).ToString();
                    break;
 case "pos":
                    // pos and neg return the operand text unchanged, not reformatted, when it has
                    // the required sign, and the literal 0 otherwise: pos of -1 is 0, neg of -1 is
                    // -1, and both give 0 for an operand of 0.
                    if (double.Parse(valeur) > 0) RESULT = valeur;
                    else            RESULT = "0";
                    break;
 case "neg":
                    if (double.Parse(valeur) < 0) RESULT = valeur;
                    else            RESULT = "0";
                    break;
                default:
                    // The message is stored in WOParser.Erreur before the throw, so it is already
                    // set when InvalidOperationException propagates out of the parser.
                    WOParser.Erreur = "Nombre de paramètre incorrect pour " + fonction;
                    throw new InvalidOperationException("Fonction inconnue");
           }

            // The new WONombre symbol spans from the function name's left position to the closing
            // parenthesis's right position.
            CUP_WOParser_result = new Symbol(2, ((Symbol)xstack.elementAt(CUP_WOParser_top-3)).left, ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right, RESULT);
          }
        return CUP_WOParser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 31: // WONombre ::= LP WONombre RP 
          {
            string RESULT =null;
          int xleft = ((Symbol)xstack.elementAt(CUP_WOParser_top-1)).left;
          int xright = ((Symbol)xstack.elementAt(CUP_WOParser_top-1)).right;
        string p = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-1)).value;
// Parentheses only group: the inner number text passes through unchanged.
RESULT = p;
            // The span starts at the opening parenthesis (top-2) and ends at the closing one
            // (top-0).
            CUP_WOParser_result = new Symbol(2, ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).left, ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right, RESULT);
          }
        return CUP_WOParser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 30: // WONombre ::= WONombre POW WONombre 
          {
            string RESULT =null;
          int xleft = ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).left;
          int xright = ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).right;
        string p1 = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-2)).value;
        int p2left = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).left;
        int p2right = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right;
        string p2 = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-0)).value;
// Example: p1 2 at top-2 and p2 3 at top-0 give Math.Pow(2, 3) = 8, returned as the text 8; POW
// sits at top-1 and is not read.
RESULT = (Math.Pow(double.Parse(p1) , double.Parse(p2))).ToString();

            CUP_WOParser_result = new Symbol(2, ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).left, ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right, RESULT);
          }
        return CUP_WOParser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 29: // WONombre ::= WONombre DIV WONombre 
          {
            string RESULT =null;
          int xleft = ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).left;
          int xright = ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).right;
        string p1 = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-2)).value;
        int p2left = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).left;
        int p2right = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right;
        string p2 = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-0)).value;
// Division is done in double, so a zero divisor yields infinity or NaN rather than an exception:
// 1/0 gives positive infinity and 0/0 gives NaN, both formatted as text.
RESULT = (double.Parse(p1) / double.Parse(p2)).ToString();

            CUP_WOParser_result = new Symbol(2, ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).left, ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right, RESULT);
          }
        return CUP_WOParser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 28: // WONombre ::= WONombre MUL WONombre 
          {
            string RESULT =null;
          int xleft = ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).left;
          int xright = ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).right;
        string p1 = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-2)).value;
        int p2left = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).left;
        int p2right = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right;
        string p2 = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-0)).value;
RESULT = (double.Parse(p1) * double.Parse(p2)).ToString();

            CUP_WOParser_result = new Symbol(2, ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).left, ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right, RESULT);
          }
        return CUP_WOParser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 27: // WONombre ::= MOIN WONombre
          {
            string RESULT =null;
          int xleft = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).left;
          int xright = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right;
        // Unary minus has only two right-hand symbols, so the operand is at top-0 and the minus
        // sign at top-1, which is why the result's span starts at top-1.
        string p = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-0)).value;
RESULT = (-double.Parse(p)).ToString();

            CUP_WOParser_result = new Symbol(2, ((Symbol)xstack.elementAt(CUP_WOParser_top-1)).left, ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right, RESULT);
          }
        return CUP_WOParser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 26: // WONombre ::= WONombre MOIN WONombre
          {
              string RESULT =null;
          int p1left = ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).left;
          int p1right = ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).right;
        string p1 = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-2)).value;
        int p2left = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).left;
        int p2right = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right;
        string p2 = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-0)).value;
// For 5 - 2 the stack holds 5 at top-2, the MOIN token at top-1 and 2 at top-0; subtracting the
// right operand from the left gives 3.
RESULT = (double.Parse(p1) - double.Parse(p2)).ToString();

            CUP_WOParser_result = new Symbol(2, ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).left, ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right, RESULT);
          }
        return CUP_WOParser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 25: // WONombre ::= WONombre PLUS WONombre
          {
              string RESULT =null;
          int p1left = ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).left;
          int p1right = ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).right;
        string p1 = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-2)).value;
        int p2left = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).left;
        int p2right = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right;
        string p2 = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-0)).value;
RESULT = (double.Parse(p1) + double.Parse(p2)).ToString();

            CUP_WOParser_result = new Symbol(2, ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).left, ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right, RESULT);
          }
        return CUP_WOParser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 24: // WONombre ::= CONSTANTE
          {
              string RESULT =null;
          int cleft = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).left;
          int cright = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right;
        string cst = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-0)).value;
// A named constant is looked up by its token text in WOLexemes and its value formatted as text, so
// it enters the same string pipeline as a literal number.
RESULT = WOLexemes.GetValeurConstante(cst).ToString();

            CUP_WOParser_result = new Symbol(2, ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).left, ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right, RESULT);
          }
        return CUP_WOParser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 23: // WONombre ::= NOMBRE
          {
              string RESULT =null;
          int nleft = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).left;
          int nright = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right;
        string sn = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-0)).value;
// Literal numbers have their dots turned into commas before any parsing: 3.5 becomes 3,5, which
// the later double.Parse calls read as 3.5 under a culture whose decimal separator is a comma.
RESULT = sn.Replace('.', ',');

            CUP_WOParser_result = new Symbol(2, ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).left, ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right, RESULT);
          }
        return CUP_WOParser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 22: // WOListeFonction ::= FonctionListe LP LISTE VIR WOListe VIR WOListe VIR WONombre RP
          {
            string RESULT =null;
          int fleft = ((Symbol)xstack.elementAt(CUP_WOParser_top-7)).left;
          int fright = ((Symbol)xstack.elementAt(CUP_WOParser_top-7)).right;
        // For FonctionListe LP LISTE VIR WOListe VIR WOListe VIR WONombre RP, top-7 is the
        // function name, top-5 the LISTE value, top-3 the WOListe value and top-1 the number text;
        // commas and parentheses are skipped.
        string fonction = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-7)).value;
          int lleft = ((Symbol)xstack.elementAt(CUP_WOParser_top-5)).left;
          int lright = ((Symbol)xstack.elementAt(CUP_WOParser_top-5)).right;
        string liste = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-5)).value;
          int liste1left = ((Symbol)xstack.elementAt(CUP_WOParser_top-3)).left;
          int liste1right = ((Symbol)xstack.elementAt(CUP_WOParser_top-3)).right;
        string liste1 = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-3)).value;
          int valeurleft = ((Symbol)xstack.elementAt(CUP_WOParser_top-1)).left;
          int valeurright = ((Symbol)xstack.elementAt(CUP_WOParser_top-1)).right;
        string valeur = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-1)).value;
 
 // When parameter capture is on and this call's name equals the one sought, the raw argument texts
 // are appended to Parametres in source order before the function runs, so they are recorded even
 // if the dispatch below throws. Each matching call appends, so a formula using the function twice
 // adds two sets of three.
 if (WOParserFonctionnement.ChercheParametres&&WOParserFonctionnement.ChercheParametresFonction==fonction)
{
WOParserFonctionnement.Parametres.Add(liste);
WOParserFonctionnement.Parametres.Add(liste1);
WOParserFonctionnement.Parametres.Add(valeur);
}   switch(fonction)
 {
 case "rm":
 // The third argument is parsed as double; rm, hist and deriv each receive the two list values and
 // that number, and the text they return becomes the WOListeFonction value.
 RESULT=WOFonctionsCalcul.RM(liste,liste1,double.Parse(valeur));
break;
case "hist":
 RESULT=WOFonctionsCalcul.HIST(liste,liste1,double.Parse(valeur));
break;
case "deriv":
 RESULT=WOFonctionsCalcul.DERIV(liste,liste1,double.Parse(valeur));
break;
default:
// As with the numeric functions, an unknown name sets WOParser.Erreur and then throws
// InvalidOperationException.
WOParser.Erreur = "Nombre de paramètre incorrect pour " + fonction;
                    throw new InvalidOperationException("Fonction inconnue");
}

            // Symbol id 3 is used for every WOListeFonction result in this method and also for
            // WOListe in the LISTE rule.
            CUP_WOParser_result = new Symbol(3, ((Symbol)xstack.elementAt(CUP_WOParser_top-7)).left, ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right, RESULT);
          }
        return CUP_WOParser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 21: // WOListeFonction ::= FonctionListeX LP LISTE VIR WOListe VIR WOListe RP 
          {
            string RESULT =null;
          int fleft = ((Symbol)xstack.elementAt(CUP_WOParser_top-5)).left;
          int fright = ((Symbol)xstack.elementAt(CUP_WOParser_top-5)).right;
        string fonction = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-5)).value;
          int lleft = ((Symbol)xstack.elementAt(CUP_WOParser_top-3)).left;
          int lright = ((Symbol)xstack.elementAt(CUP_WOParser_top-3)).right;
        string liste = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-3)).value;
          int liste1left = ((Symbol)xstack.elementAt(CUP_WOParser_top-1)).left;
          int liste1right = ((Symbol)xstack.elementAt(CUP_WOParser_top-1)).right;
        string liste1 = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-1)).value;

 // Captures the two list arguments under the same rule as the four-argument form: capture on and
 // name equal to ChercheParametresFonction.
 if (WOParserFonctionnement.ChercheParametres&&WOParserFonctionnement.ChercheParametresFonction==fonction){WOParserFonctionnement.Parametres.Add(liste);WOParserFonctionnement.Parametres.Add(liste1);}
switch(fonction)
 {
 case "cumul":
// cumul is the only name accepted with exactly two list arguments; any other name here throws.
RESULT=WOFonctionsCalcul.CUMUL(liste,liste1);
break;
 default:
 WOParser.Erreur = "Nombre de paramètre incorrect pour " + fonction;
                    throw new InvalidOperationException("Fonction inconnue");
}

            CUP_WOParser_result = new Symbol(3, ((Symbol)xstack.elementAt(CUP_WOParser_top-5)).left, ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right, RESULT);
          }
        return CUP_WOParser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 20: // WOListeFonction ::= FonctionListeX LP LISTE VIR WOListe VIR WONombre RP 
          {
            string RESULT =null;
          int fleft = ((Symbol)xstack.elementAt(CUP_WOParser_top-5)).left;
          int fright = ((Symbol)xstack.elementAt(CUP_WOParser_top-5)).right;
        string fonction = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-5)).value;
          int lleft = ((Symbol)xstack.elementAt(CUP_WOParser_top-3)).left;
          int lright = ((Symbol)xstack.elementAt(CUP_WOParser_top-3)).right;
        string liste = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-3)).value;
          int nbreal = ((Symbol)xstack.elementAt(CUP_WOParser_top-1)).left;
          int nbreal2 = ((Symbol)xstack.elementAt(CUP_WOParser_top-1)).right;
        string nbre = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-1)).value;

 // The captured third parameter is the raw number text, before any int conversion.
 if (WOParserFonctionnement.ChercheParametres&&WOParserFonctionnement.ChercheParametresFonction==fonction){WOParserFonctionnement.Parametres.Add(liste);WOParserFonctionnement.Parametres.Add(nbre);}
switch(fonction)
 {
 case "moyenne":
// The second argument is parsed with int.Parse, so text with a fractional part or separator, such
// as 2,5 from an earlier computation, throws FormatException; moyenne is the only name accepted in
// this form.
RESULT=WOFonctionsCalcul.MOYENNE(liste,int.Parse(nbre));
break;
 default:
 WOParser.Erreur = "Nombre de paramètre incorrect pour " + fonction;
                    throw new InvalidOperationException("Fonction inconnue");
}

            CUP_WOParser_result = new Symbol(3, ((Symbol)xstack.elementAt(CUP_WOParser_top-5)).left, ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right, RESULT);
          }
        return CUP_WOParser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 19: // WOListeFonction ::= FonctionListeX LP LISTE RP
          {
            string RESULT =null;
          int fleft = ((Symbol)xstack.elementAt(CUP_WOParser_top-3)).left;
          int fright = ((Symbol)xstack.elementAt(CUP_WOParser_top-3)).right;
        string fonction = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-3)).value;
          int lleft = ((Symbol)xstack.elementAt(CUP_WOParser_top-1)).left;
          int lright = ((Symbol)xstack.elementAt(CUP_WOParser_top-1)).right;
        string liste = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-1)).value;

// Single-list functions are not checked against a fixed set here: the function name goes straight
// to FonctionListe, which decides what to compute.
if (WOParserFonctionnement.ChercheParametres&&WOParserFonctionnement.ChercheParametresFonction==fonction){WOParserFonctionnement.Parametres.Add(liste);}
RESULT=WOFonctionsCalcul.FonctionListe(liste,fonction);

            CUP_WOParser_result = new Symbol(3, ((Symbol)xstack.elementAt(CUP_WOParser_top-3)).left, ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right, RESULT);
          }
        return CUP_WOParser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 18: // WOListeFonction ::= LP WOListe RP 
          {
            string RESULT =null;
          int lleft = ((Symbol)xstack.elementAt(CUP_WOParser_top-1)).left;
          int lright = ((Symbol)xstack.elementAt(CUP_WOParser_top-1)).right;
        string liste = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-1)).value;

// A parenthesised list passes its value through unchanged; the span runs from the opening to the
// closing parenthesis.
RESULT = liste;

            CUP_WOParser_result = new Symbol(3, ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).left, ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right, RESULT);
          }
        return CUP_WOParser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 17: // WOListeFonction ::= FonctionListe WOListeFonction
          {
            string RESULT =null;
          int fleft = ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).left;
          int fright = ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).right;
        string fonction = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-2)).value;
          int lleft = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).left;
          int lright = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right;
        string liste = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-0)).value;

RESULT = WOFonctionsCalcul.Puissance(fonction, liste);

            CUP_WOParser_result = new Symbol(3, ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).left, ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right, RESULT);
          }
        return CUP_WOParser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 16: // WOListeFonction ::= WOListeFonction DIV WOListeFonction
          {
            string RESULT =null;
          int p1left = ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).left;
          int p1right = ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).right;
        string p1 = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-2)).value;
          int p2left = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).left;
          int p2right = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right;
        string p2 = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-0)).value;

// The four list-with-list operators differ only in the WOFonctionsCalcul method called; p1 is
// always the left operand and p2 the right, which matters for division and subtraction.
RESULT = WOFonctionsCalcul.DiviseDeuxListe(p1, p2);

            CUP_WOParser_result = new Symbol(3, ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).left, ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right, RESULT);
          }
        return CUP_WOParser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 15: // WOListeFonction ::= WOListeFonction MUL WOListeFonction
          {
            string RESULT =null;
          int p1left = ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).left;
          int p1right = ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).right;
        string p1 = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-2)).value;
          int p2left = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).left;
          int p2right = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right;
        string p2 = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-0)).value;

RESULT = WOFonctionsCalcul.MultiplieDeuxListe(p1, p2);

            CUP_WOParser_result = new Symbol(3, ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).left, ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right, RESULT);
          }
        return CUP_WOParser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 14: // WOListeFonction ::= WOListeFonction MOIN WOListeFonction
          {
            string RESULT =null;
          int p1left = ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).left;
          int p1right = ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).right;
        string p1 = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-2)).value;
          int p2left = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).left;
          int p2right = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right;
        string p2 = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-0)).value;

RESULT = WOFonctionsCalcul.RetireDeuxListe(p1, p2);

            CUP_WOParser_result = new Symbol(3, ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).left, ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right, RESULT);
          }
        return CUP_WOParser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 13: // WOListeFonction ::= WOListeFonction PLUS WOListeFonction
          {
            string RESULT =null;
          int p1left = ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).left;
          int p1right = ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).right;
        string p1 = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-2)).value;
          int p2left = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).left;
          int p2right = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right;
        string p2 = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-0)).value;

RESULT = WOFonctionsCalcul.AjouteDeuxListe(p1, p2);

            CUP_WOParser_result = new Symbol(3, ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).left, ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right, RESULT);
          }
        return CUP_WOParser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 12: // WOListeFonction ::= WOListeFonction DIV WONombre
          {
            string RESULT =null;
          int fleft = ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).left;
          int fright = ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).right;
        string fonction = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-2)).value;
          int pleft = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).left;
          int pright = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right;
        string p = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-0)).value;

// The boolean tells DiviseAListe which side the number was on: false here for list / number, true
// in the next rule for number / list; the number is passed first in both.
RESULT = WOFonctionsCalcul.DiviseAListe(p, fonction, false);

            CUP_WOParser_result = new Symbol(3, ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).left, ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right, RESULT);
          }
        return CUP_WOParser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 11: // WOListeFonction ::= WONombre DIV WOListeFonction
          {
            string RESULT =null;
          int pleft = ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).left;
          int pright = ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).right;
        string p = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-2)).value;
          int fleft = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).left;
          int fright = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right;
        string fonction = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-0)).value;

// true marks number / list, the mirror of the rule above.
RESULT = WOFonctionsCalcul.DiviseAListe(p, fonction, true);

            CUP_WOParser_result = new Symbol(3, ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).left, ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right, RESULT);
          }
        return CUP_WOParser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 10: // WOListeFonction ::= MOIN WOListeFonction
          {
            string RESULT =null;
          int pleft = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).left;
          int pright = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right;
        string p = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-0)).value;

// Negating a list reuses MultiplieAListe with the literal text -1 as the number.
RESULT = WOFonctionsCalcul.MultiplieAListe(p, "-1");

            CUP_WOParser_result = new Symbol(3, ((Symbol)xstack.elementAt(CUP_WOParser_top-1)).left, ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right, RESULT);
          }
        return CUP_WOParser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 9: // WOListeFonction ::= WOListeFonction MUL WONombre
          {
            string RESULT =null;
          int fleft = ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).left;
          int fright = ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).right;
        string fonction = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-2)).value;
          int pleft = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).left;
          int pright = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right;
        string p = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-0)).value;

// Multiplication passes no side flag: list * number here and number * list in the next rule make
// the same call with the number first.
RESULT = WOFonctionsCalcul.MultiplieAListe(p, fonction);

            CUP_WOParser_result = new Symbol(3, ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).left, ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right, RESULT);
          }
        return CUP_WOParser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 8: // WOListeFonction ::= WONombre MUL WOListeFonction
          {
            string RESULT =null;
          int pleft = ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).left;
          int pright = ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).right;
        string p = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-2)).value;
          int fleft = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).left;
          int fright = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right;
        string fonction = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-0)).value;

RESULT = WOFonctionsCalcul.MultiplieAListe(p, fonction);

            CUP_WOParser_result = new Symbol(3, ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).left, ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right, RESULT);
          }
        return CUP_WOParser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 7: // WOListeFonction ::= WOListeFonction MOIN WONombre
          {
            string RESULT =null;
          int fleft = ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).left;
          int fright = ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).right;
        string fonction = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-2)).value;
          int fnbleft = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).left;
          int fnbright = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right;
        string fnb = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-0)).value;

// RetireAListe takes the same side flag as division: false for list - number here, true for number
// - list in the next rule.
RESULT = WOFonctionsCalcul.RetireAListe(fnb, fonction, false);

            CUP_WOParser_result = new Symbol(3, ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).left, ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right, RESULT);
          }
        return CUP_WOParser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 6: // WOListeFonction ::= WONombre MOIN WOListeFonction
          {
            string RESULT =null;
          int fnbleft = ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).left;
          int fnbright = ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).right;
        string fnb = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-2)).value;
          int fleft = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).left;
          int fright = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right;
        string fonction = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-0)).value;

RESULT = WOFonctionsCalcul.RetireAListe(fnb, fonction, true);

            CUP_WOParser_result = new Symbol(3, ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).left, ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right, RESULT);
          }
        return CUP_WOParser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 5: // WOListeFonction ::= WOListeFonction PLUS WONombre
          {
            string RESULT =null;
          int fleft = ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).left;
          int fright = ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).right;
        string fonction = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-2)).value;
          int pleft = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).left;
          int pright = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right;
        string p = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-0)).value;

// Addition, like multiplication, passes no side flag, so number + list in the next rule reduces to
// the same call.
RESULT = WOFonctionsCalcul.AjouteAListe(p, fonction);

            CUP_WOParser_result = new Symbol(3, ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).left, ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right, RESULT);
          }
        return CUP_WOParser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 4: // WOListeFonction ::= WONombre PLUS WOListeFonction
          {
            string RESULT =null;
          int pleft = ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).left;
          int pright = ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).right;
        string p = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-2)).value;
          int fleft = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).left;
          int fright = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right;
        string fonction = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-0)).value;

RESULT = WOFonctionsCalcul.AjouteAListe(p, fonction);

            CUP_WOParser_result = new Symbol(3, ((Symbol)xstack.elementAt(CUP_WOParser_top-2)).left, ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right, RESULT);
          }
        return CUP_WOParser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 3: // WOListe ::= LISTE
          {
            string RESULT =null;
          int lleft = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).left;
          int lright = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right;
        string lst = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-0)).value;

                            // Each LISTE token gets a fresh name from NouveauNom and its selected
                            // values are stored under that name; the name, not the values, is the
                            // WOListe result.
                            string nom = WOParserFonctionnement.NouveauNom();
                            List<double> tmp = new List<double>();
                            List<double> tmp1 = WOLexemes.GetValeursListe(lst);
                            // An end index of 0 means up to the list's end. Example: IndexDepart
                            // 2, IndexFin 0 and five values set IndexFin to 5 and copy indices 2,
                            // 3 and 4. The 5 is written back to WOParserFonctionnement, so a later
                            // LISTE reduction that reads IndexFin sees 5 rather than 0.
                            if (WOParserFonctionnement.IndexFin == 0) WOParserFonctionnement.IndexFin = tmp1.Count;
                            // Copies the half-open range from IndexDepart to IndexFin; an end
                            // beyond the list's count makes tmp1[i] throw
                            // ArgumentOutOfRangeException, and a start at or past the end leaves
                            // tmp empty.
                            for (int i = WOParserFonctionnement.IndexDepart; i < WOParserFonctionnement.IndexFin; i++)
                            {
                                tmp.Add(tmp1[i]);
                            }
                            WOParserFonctionnement.ListesParser.Add(nom, tmp);

                            RESULT = nom;

            CUP_WOParser_result = new Symbol(3, ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).left, ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right, RESULT);
          }
        return CUP_WOParser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 2: // WOResultat ::= NOMBRE
          {
              string RESULT =null;
          int nleft = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).left;
          int nright = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right;
        string num = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-0)).value;
// A plain-number result is appended to ListeRetour rather than returned, parsed directly with
// double.Parse under the current culture.
WOParserFonctionnement.ListeRetour.Add(double.Parse(num));

                            // RESULT stays null, so the WOResultat symbol carries no value; the
                            // output is only what was put in ListeRetour.
                            CUP_WOParser_result = new Symbol(1, ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).left, ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right, RESULT);
          }
        return CUP_WOParser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 1: // $START ::= WOResultat EOF
          {
              object RESULT =null;
          int eleft = ((Symbol)xstack.elementAt(CUP_WOParser_top-1)).left;
          int eright = ((Symbol)xstack.elementAt(CUP_WOParser_top-1)).right;
        object e = (object)((Symbol) xstack.elementAt(CUP_WOParser_top-1)).value;
RESULT = e;

                            // The start symbol spans from WOResultat at top-1 to the end-of-input
                            // token at top-0.
                            CUP_WOParser_result = new Symbol(0, ((Symbol)xstack.elementAt(CUP_WOParser_top-1)).left, ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right, RESULT);
                            // done_parsing is called once the start rule is reduced; the value
                            // passed up is the WOResultat value, which both WOResultat rules in
                            // this method leave null.
                            CUP_WOParser_parser.done_parsing();
          }
        return CUP_WOParser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 0: // WOResultat ::= LISTE
          {
                              string RESULT =null;
          int fleft = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).left;
          int fright = ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right;
        string foo = (string)((Symbol) xstack.elementAt(CUP_WOParser_top-0)).value;
// The LISTE token's text is used directly as the key into ListesParser, and the list stored under
// it becomes ListeRetour.
WOParserFonctionnement.ListeRetour = WOParserFonctionnement.ListesParser[foo];

                            // As in the number form, the returned WOResultat symbol holds null;
                            // callers read the result from ListeRetour.
                            CUP_WOParser_result = new Symbol(1, ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).left, ((Symbol)xstack.elementAt(CUP_WOParser_top-0)).right, RESULT);
          }
        return CUP_WOParser_result;

          /* . . . . . .*/
          default:
            // Reached only for an action number with no case above, such as 33 or any negative
            // value.
            throw new Exception(
              "Invalid action number found in internal parse table");

      }
    }
}
