/*
 * Wraps an LR parser with entry points that all follow one order. Each clears Erreur and calls
 * WOParserFonctionnement.Initialise. It then sets any extra flags or clears a collection, and
 * parses the text with a new WOParser over a new Yylex. Last, it reads what the reduction actions
 * left in static members. ParserSimple, ParserListe and ParserListePartielle yield numbers, and
 * the Trouve methods yield names collected during the parse. Since all results sit in static
 * members, each call replaces the previous call's results.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using TUVienna.CS_CUP.Runtime;

/// <summary>
/// LR parser on the CUP runtime. Yylex splits the text, the tables drive shifts and reductions, and
/// CUP_WOParser_actions runs the code for each reduction. Results are left in static members of
/// AlvaTec.WOParserFonctionnement and AlvaTec.WOLexemes, which each entry point reads after
/// parse().
/// </summary>
public class WOParser : lr_parser {

    // Production table
    protected static readonly short[][] _production_table =
	unpackFromStrings(new string[] {
		"/000/041/000/002/003/003/000/002/002/004/000/002/003/003/000/002/005/003/000/002/005/005/000/002/005/005/000/002/005/005/000/002/005/005/000/002/005/005/000/002/005/005/000/002/005/004/000/002/005/005/000/002/005/005/000/002/005/005/000/002/005/005/000/002/005/005/000/002/005/005/000/002/005/005/000/002/005/005/000/002/005/006/000/002/005/010/000/002/005/010/000/002/005/012/000/002/004/003/000/002/004/003/000/002/004/005/000/002/004/005/000/002/004/004/000/002/004/005/000/002/004/005/000/002/004/005/000/002/004/005/000/002/004/006" });

    // Parse-action table
    protected static readonly short[][] _action_table =
	unpackFromStrings(new string[] {
		"/000/111/000/016/006/013/011/011/015/014/016/006/017/012/020/004/001/002/000/022/002/ufffe/004/ufffe/005/ufffe/007/ufffe/010/ufffe/011/ufffe/013/ufffe/014/ufffe/001/002/000/004/002/113/001/002/000/022/002/uffe9/004/uffe9/005/uffe9/007/uffe9/010/uffe9/011/uffe9/013/uffe9/014/uffe9/001/002/000/016/002/001/004/027/005/031/010/033/011/030/013/032/001/002/000/016/002/uffff/004/017/005/022/010/024/011/020/013/023/001/002/000/016/006/013/011/011/015/014/016/006/017/012/020/004/001/002/000/004/006/075/001/002/000/016/006/013/011/011/015/014/016/006/017/012/020/004/001/002/000/022/002/uffea/004/uffea/005/uffea/007/uffea/010/uffea/011/uffea/013/uffea/014/uffea/001/002/000/016/004/027/005/031/007/074/010/033/011/030/013/032/001/002/000/016/004/017/005/022/007/021/010/024/011/020/013/023/001/002/000/016/006/013/011/011/015/014/016/006/017/012/020/004/001/002/000/016/006/013/011/011/015/014/016/006/017/012/020/004/001/002/000/022/002/uffe2/004/uffe2/005/uffe2/007/uffe2/010/uffe2/011/uffe2/013/uffe2/014/uffe2/001/002/000/016/006/013/011/011/015/014/016/006/017/012/020/004/001/002/000/014/006/040/011/041/015/014/016/006/017/037/001/002/000/016/006/013/011/011/015/014/016/006/017/012/020/004/001/002/000/022/002/ufff5/004/ufff5/005/ufff5/007/ufff5/010/ufff5/011/ufff5/013/032/014/ufff5/001/002/000/022/002/uffe4/004/uffe4/005/uffe4/007/uffe4/010/uffe4/011/uffe4/013/023/014/uffe4/001/002/000/016/006/013/011/011/015/014/016/006/017/012/020/004/001/002/000/016/006/013/011/011/015/014/016/006/017/012/020/004/001/002/000/016/006/013/011/011/015/014/016/006/017/012/020/004/001/002/000/014/006/040/011/041/015/014/016/006/017/037/001/002/000/016/006/013/011/011/015/014/016/006/017/012/020/004/001/002/000/022/002/ufff1/004/ufff1/005/ufff1/007/ufff1/010/ufff1/011/ufff1/013/032/014/ufff1/001/002/000/022/002/ufff6/004/ufff6/005/ufff6/007/ufff6/010/ufff6/011/ufff6/013/023/014/ufff6/001/002/000/022/002/ufff0/004/ufff0/005/ufff0/007/ufff0/010/ufff0/011/ufff0/013/ufff0/014/ufff0/001/002/000/004/006/054/001/002/000/014/006/040/011/041/015/014/016/006/017/037/001/002/000/014/006/040/011/041/015/014/016/006/017/037/001/002/000/022/002/uffe6/004/uffe6/005/uffe6/007/uffe6/010/uffe6/011/uffe6/013/023/014/uffe6/001/002/000/014/006/040/011/041/015/014/016/006/017/037/001/002/000/014/006/040/011/041/015/014/016/006/017/037/001/002/000/014/006/040/011/041/015/014/016/006/017/037/001/002/000/014/006/040/011/041/015/014/016/006/017/037/001/002/000/022/002/uffe4/004/uffe4/005/uffe4/007/uffe4/010/uffe4/011/uffe4/013/023/014/uffe4/001/002/000/022/002/uffe5/004/uffe5/005/uffe5/007/uffe5/010/uffe5/011/uffe5/013/023/014/uffe5/001/002/000/022/002/uffe7/004/uffe7/005/045/007/uffe7/010/046/011/uffe7/013/023/014/uffe7/001/002/000/022/002/uffe8/004/uffe8/005/045/007/uffe8/010/046/011/uffe8/013/023/014/uffe8/001/002/000/016/004/043/005/045/007/021/010/046/011/044/013/023/001/002/000/014/006/040/011/041/015/014/016/006/017/037/001/002/000/016/004/043/005/045/007/056/010/046/011/044/013/023/001/002/000/022/002/uffe1/004/uffe1/005/uffe1/007/uffe1/010/uffe1/011/uffe1/013/uffe1/014/uffe1/001/002/000/022/002/ufff2/004/ufff2/005/ufff2/007/ufff2/010/ufff2/011/ufff2/013/032/014/ufff2/001/002/000/022/002/ufff9/004/ufff9/005/ufff9/007/ufff9/010/ufff9/011/ufff9/013/023/014/ufff9/001/002/000/022/002/ufff3/004/ufff3/005/031/007/ufff3/010/033/011/ufff3/013/032/014/ufff3/001/002/000/022/002/ufffb/004/ufffb/005/022/007/ufffb/010/024/011/ufffb/013/023/014/ufffb/001/002/000/022/002/ufff4/004/ufff4/005/031/007/ufff4/010/033/011/ufff4/013/032/014/ufff4/001/002/000/022/002/ufffd/004/ufffd/005/022/007/ufffd/010/024/011/ufffd/013/023/014/ufffd/001/002/000/022/002/uffe3/004/uffe3/005/uffe3/007/uffe3/010/uffe3/011/uffe3/013/uffe3/014/uffe3/001/002/000/022/002/ufff8/004/ufff8/005/ufff8/007/ufff8/010/ufff8/011/ufff8/013/032/014/ufff8/001/002/000/022/002/uffe5/004/uffe5/005/uffe5/007/uffe5/010/uffe5/011/uffe5/013/023/014/uffe5/001/002/000/022/002/ufffa/004/ufffa/005/031/007/ufffa/010/033/011/ufffa/013/032/014/ufffa/001/002/000/022/002/uffe7/004/uffe7/005/022/007/uffe7/010/024/011/uffe7/013/023/014/uffe7/001/002/000/022/002/ufffc/004/ufffc/005/031/007/ufffc/010/033/011/ufffc/013/032/014/ufffc/001/002/000/022/002/uffe8/004/uffe8/005/022/007/uffe8/010/024/011/uffe8/013/023/014/uffe8/001/002/000/022/002/uffef/004/uffef/005/uffef/007/uffef/010/uffef/011/uffef/013/uffef/014/uffef/001/002/000/016/006/013/011/011/015/014/016/006/017/012/020/004/001/002/000/020/004/027/005/031/007/101/010/033/011/030/013/032/014/100/001/002/000/016/004/017/005/022/007/056/010/024/011/020/013/023/001/002/000/016/006/013/011/011/015/014/016/006/017/012/020/004/001/002/000/022/002/uffee/004/uffee/005/uffee/007/uffee/010/uffee/011/uffee/013/uffee/014/uffee/001/002/000/020/004/027/005/031/007/106/010/033/011/030/013/032/014/105/001/002/000/016/004/017/005/022/007/104/010/024/011/020/013/023/001/002/000/022/002/uffed/004/uffed/005/uffed/007/uffed/010/uffed/011/uffed/013/uffed/014/uffed/001/002/000/014/006/040/011/041/015/014/016/006/017/037/001/002/000/022/002/uffec/004/uffec/005/uffec/007/uffec/010/uffec/011/uffec/013/uffec/014/uffec/001/002/000/016/004/043/005/045/007/110/010/046/011/044/013/023/001/002/000/022/002/uffeb/004/uffeb/005/uffeb/007/uffeb/010/uffeb/011/uffeb/013/uffeb/014/uffeb/001/002/000/022/002/ufff7/004/ufff7/005/ufff7/007/ufff7/010/ufff7/011/ufff7/013/032/014/ufff7/001/002/000/022/002/uffe6/004/uffe6/005/uffe6/007/uffe6/010/uffe6/011/uffe6/013/023/014/uffe6/001/002/000/004/002/000/001/002" });

    // reduce_goto table
    protected static readonly short[][] _reduce_table =
	unpackFromStrings(new string[] {
		"/000/111/000/010/003/004/004/007/005/006/001/001/000/002/001/001/000/002/001/001/000/002/001/001/000/002/001/001/000/002/001/001/000/006/004/111/005/110/001/001/000/002/001/001/000/006/004/015/005/014/001/001/000/002/001/001/000/002/001/001/000/002/001/001/000/006/004/072/005/071/001/001/000/006/004/070/005/067/001/001/000/002/001/001/000/006/004/066/005/065/001/001/000/004/004/064/001/001/000/006/004/025/005/024/001/001/000/002/001/001/000/002/001/001/000/006/004/063/005/062/001/001/000/006/004/061/005/060/001/001/000/006/004/057/005/056/001/001/000/004/004/035/001/001/000/006/004/034/005/033/001/001/000/002/001/001/000/002/001/001/000/002/001/001/000/002/001/001/000/004/004/052/001/001/000/004/004/041/001/001/000/002/001/001/000/004/004/051/001/001/000/004/004/050/001/001/000/004/004/047/001/001/000/004/004/046/001/001/000/002/001/001/000/002/001/001/000/002/001/001/000/002/001/001/000/002/001/001/000/004/004/054/001/001/000/002/001/001/000/002/001/001/000/002/001/001/000/002/001/001/000/002/001/001/000/002/001/001/000/002/001/001/000/002/001/001/000/002/001/001/000/002/001/001/000/002/001/001/000/002/001/001/000/002/001/001/000/002/001/001/000/002/001/001/000/002/001/001/000/006/004/076/005/075/001/001/000/002/001/001/000/002/001/001/000/006/004/102/005/101/001/001/000/002/001/001/000/002/001/001/000/002/001/001/000/002/001/001/000/004/004/106/001/001/000/002/001/001/000/002/001/001/000/002/001/001/000/002/001/001/000/002/001/001/000/002/001/001" });

    /// <summary>
    /// The entry points below each build a separate WOParser with the Scanner constructor, so the
    /// instance they are called on is never itself used to parse.
    /// </summary>
    public WOParser() { }

    /// <summary>
    /// The scanner is handed to the runtime base class, which pulls tokens from it during parse().
    /// </summary>
    public WOParser(Scanner s) : base(s) { }

    /// <summary>
    /// These three overrides give the runtime the shared static tables, which are unpacked once
    /// when the class is first used.
    /// </summary>
    public override short[][] production_table()
    { return _production_table; }

    public override short[][] action_table()
    { return _action_table; }

    public override short[][] reduce_table()
    { return _reduce_table; }

    protected CUP_WOParser_actions action_obj;


    /// <summary>
    /// The runtime calls this before parsing; do_action depends on action_obj being set here.
    /// </summary>
    protected override void init_actions()
    {
action_obj = new CUP_WOParser_actions(this);
    }

    /// <summary>
    /// act_num selects the reduction. The runtime's stack is wrapped in mStack and passed with top
    /// to the action object, and the runtime pushes the returned Symbol as the reduction's result.
    /// </summary>
    public override Symbol do_action(int act_num, lr_parser parser, System.Collections.Stack xstack1,
	int top)
    {
        mStack stack = new mStack(xstack1);
	/* call code in generated class */
	return action_obj.CUP_WOParser_do_action(act_num, parser, stack, top);
    }

    /// <summary>
    /// Parsing starts in state 0, and the end-of-input and error symbol numbers below must match
    /// the numbering used by the tables and by Yylex.
    /// </summary>
    public override int start_state() { return 0; }

    public override int start_production() { return 1; }
  
    public override int EOF_sym() { return 0; }

    public override int error_sym() { return 1; }

    /// <summary>
    /// Shared by all instances and reset to empty at the start of each entry point, so whatever it
    /// holds after parse() comes from that call.
    /// </summary>
    public static string Erreur = "";

    /// <summary>
    /// Passes (0, 0) to Initialise and returns ListeRetour as the reduction actions left it. Unlike
    /// ParserListe, it does not set ValeursBrutes.
    /// </summary>
    public List<double> ParserSimple(string _texte)
    {		
		Erreur = "";
		AlvaTec.WOParserFonctionnement.Initialise(0,0);
        // A new parser and Yylex over a StringReader are built on every call, so only the static
        // members carry anything between calls.
        WOParser parser = new WOParser(new Yylex(new System.IO.StringReader(_texte)));
        parser.parse();
        return AlvaTec.WOParserFonctionnement.ListeRetour;
    }

    /// <summary>
    /// Same as ParserSimple, except that ValeursBrutes is set after Initialise, before parsing.
    /// </summary>
    public List<double> ParserListe(string _texte,bool _ValeursBrutes)
    {
		Erreur = "";
        AlvaTec.WOParserFonctionnement.Initialise(0,0);
		AlvaTec.WOParserFonctionnement.ValeursBrutes = _ValeursBrutes;
 

        WOParser parser = new WOParser(new Yylex(new System.IO.StringReader(_texte)));
        parser.parse();
        return AlvaTec.WOParserFonctionnement.ListeRetour;
    }

    /// <summary>
    /// Parses for a window of _nbValeurs values starting at _indexDepart and writes the result into
    /// the caller's m_Valeurs. Initialise gets _indexDepart and _indexDepart + _nbValeurs, except
    /// in the keyword case below, where the start is 0.
    /// </summary>
    public void ParserListePartielle(string _texte, List<double> m_Valeurs, int _indexDepart,int _nbValeurs,bool _ValeursBrutes)
    {
		Erreur = "";
		// The keyword test is case-insensitive through ToLower and matches substrings anywhere, so
		// any text containing "rm" takes this branch. The same test is repeated after parse(), so
		// the setup and the result handling agree.
		if(_texte.ToLower().Contains("cumul") || _texte.ToLower().Contains("rm") || _texte.ToLower().Contains("hist") || _texte.ToLower().Contains("deriv"))
		{
			// Here the start passed is 0 while the end stays _indexDepart + _nbValeurs; for a
			// start of 10 and 5 values, Initialise gets (0, 15).
			AlvaTec.WOParserFonctionnement.Initialise(0,_indexDepart + _nbValeurs);
		}
		else
		{
			AlvaTec.WOParserFonctionnement.Initialise(_indexDepart,_indexDepart + _nbValeurs);
		}
		AlvaTec.WOParserFonctionnement.ValeursBrutes = _ValeursBrutes;
		WOParser parser = new WOParser(new Yylex(new System.IO.StringReader(_texte)));
        parser.parse();
		if(_texte.ToLower().Contains("cumul") || _texte.ToLower().Contains("rm") || _texte.ToLower().Contains("hist") || _texte.ToLower().Contains("deriv"))
		{
			// In this branch m_Valeurs is cleared and replaced by the whole result, rather than
			// appended to as in the other branch.
			m_Valeurs.Clear();
			m_Valeurs.AddRange(AlvaTec.WOParserFonctionnement.ListeRetour);
		}
		else
		{
			// A single result with a count other than 1 requested is repeated: result [2.5] with
			// _nbValeurs 3 appends 2.5 three times, and _nbValeurs 0 appends nothing. Any other
			// result is appended as is.
			if (AlvaTec.WOParserFonctionnement.ListeRetour.Count == 1 && _nbValeurs != 1)
			{
				for (int i = 0; i < _nbValeurs; i++)
				{
					m_Valeurs.Add(AlvaTec.WOParserFonctionnement.ListeRetour[0]);
				}
			}
			else
			{
				m_Valeurs.AddRange(AlvaTec.WOParserFonctionnement.ListeRetour);
			}
		}
    }

    /// <summary>
    /// The Trouve methods share one pattern. Each calls Initialise(0, -1), clears its static
    /// collection and parses. It then returns a new list copied from that collection, so later
    /// parses do not change what the caller holds.
    /// </summary>
    public List<string> TrouveListe(string _texte)
	{
		Erreur = "";
        AlvaTec.WOParserFonctionnement.Initialise(0,-1);
		// Cleared before parsing so that the returned names come only from this text.
		AlvaTec.WOLexemes.ListesTrouvees.Clear();
		WOParser parser = new WOParser(new Yylex(new System.IO.StringReader(_texte)));
	    parser.parse();
		return new List<string>(AlvaTec.WOLexemes.ListesTrouvees);
	}

	public List<string> TrouveConstante(string _texte)
	{
		Erreur = "";
		AlvaTec.WOParserFonctionnement.Initialise(0,-1);
		AlvaTec.WOLexemes.ConstantesTrouvees.Clear();
		WOParser parser = new WOParser(new Yylex(new System.IO.StringReader(_texte)));
	    parser.parse();
		return new List<string>(AlvaTec.WOLexemes.ConstantesTrouvees);
	}

	/// <summary>
	/// Same pattern as TrouveListe, reading EntreesTrouvees.
	/// </summary>
	public List<string> TrouveEntree(string _texte)
	{
		Erreur = "";
		AlvaTec.WOParserFonctionnement.Initialise(0,-1);
		AlvaTec.WOLexemes.EntreesTrouvees.Clear();
		WOParser parser = new WOParser(new Yylex(new System.IO.StringReader(_texte)));
	    parser.parse();
		return new List<string>(AlvaTec.WOLexemes.EntreesTrouvees);
	}

	/// <summary>
	/// Sets the search flag and function name after Initialise and starts Parametres as a new empty
	/// list. The list is returned directly, without the copy the other Trouve methods make.
	/// </summary>
	public List<string> TrouveParametres(string _texte,string _fonction)
	{
		Erreur = "";
		AlvaTec.WOParserFonctionnement.Initialise(0,-1);
		AlvaTec.WOParserFonctionnement.ChercheParametres = true;
		AlvaTec.WOParserFonctionnement.ChercheParametresFonction = _fonction;
		AlvaTec.WOParserFonctionnement.Parametres = new List<string>();
		WOParser parser = new WOParser(new Yylex(new System.IO.StringReader(_texte)));
	    parser.parse();
		return AlvaTec.WOParserFonctionnement.Parametres;
	}

}
