/*
 * Reads characters from a TextReader and turns them into parser Symbols, returning null at end of
 * input. next_token runs a table-driven state machine over the characters, keeping the longest
 * text that reached an accepting state, then rewinds to the end of that text. Identifiers are
 * classified through WOLexemes and recorded in its found-name lists. Blanks are skipped. The text
 * of the current token lives between yy_buffer_start and yy_buffer_end, yy_buffer_index is the
 * next character to read, and yy_buffer_read counts the valid characters; yy_advance moves these
 * markers together.
 */
using System;
using System.IO;
using TUVienna.CS_CUP.Runtime;
using AlvaTec;

/// <summary>
/// Analyseur lexical des expressions : découpe le texte en symboles pour le parseur.
/// </summary>
internal class Yylex : TUVienna.CS_CUP.Runtime.Scanner
{
    private const int YY_BUFFER_SIZE = 512;
    private const int YY_F = -1;
    private const int YY_NO_STATE = -1;
    private const int YY_NOT_ACCEPT = 0;
    private const int YY_END = 2;
    private const int YY_NO_ANCHOR = 4;
    /// <summary>
    /// YY_BOL and YY_EOF are pseudo-characters just past the 0–127 range, which is why yy_cmap is
    /// unpacked with 130 columns.
    /// </summary>
    private const int YY_BOL = 128;
    private const int YY_EOF = 129;
    private const int YY_E_INTERNAL = 0;

    private TextReader yy_reader;
    private int yy_buffer_index;
    private int yy_buffer_read;
    private int yy_buffer_start;
    private int yy_buffer_end;
    private char[] yy_buffer;
    private bool yy_at_bol;
    private int yy_lexical_state;

    private string[] yy_error_string = new string[] { "Error: Internal error.\n", "Error: Unmatched input.\n" };
    /// <summary>
    /// One entry per state. Zero means the state does not accept. No entry has the YY_END bit set,
    /// so yy_move_end never runs.
    /// </summary>
    private int[] yy_acpt = new int[] { 0, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 0, 4, 4, 0, 4, 0 };
    /// <summary>
    /// Transitions are looked up as yy_nxt[yy_rmap[state]][yy_cmap[character]], and YY_F means
    /// there is no transition.
    /// </summary>
    private int[] yy_cmap = unpackFromString(1, 130, "0:9,14,0:22,15,0:7,5,6,2,1,7,4,11,3,10:10,0:7,13:4,12,13:22,8,13,9,13:6,12,13:21,0:5,16:2")[0];
    private int[] yy_rmap = unpackFromString(1, 20, "0,1:7,2,3,1:3,4,5,4,6,7,8:2")[0];
    private int[][] yy_nxt = unpackFromString(9, 17, "-1,1,2,3,4,5,6,7,8,15,9,14,15:2,10,11,12,-1:25,15,13,15,-1,15:2,-1:13,9,14,17,-1:12,15:3,-1,15:2,-1:13,16,-1:16,16,-1,17,-1:5,19,-1:2,19,-1:5,18,-1:16,18,-1:6");
    private static readonly int[] yy_state_dtrans = new int[] { 0 };

    /// <summary>
    /// Constructeur
    /// </summary>
    /// <param name="reader">Flux contenant le texte à analyser</param>
    public Yylex(TextReader reader) : this()
    {
        if (reader == null)
        {
            throw new Exception("Error: Bad input stream initializer.");
        }
        yy_reader = reader;
    }

    /// <summary>
    /// yy_at_bol starts true, so the first token's first lookahead is YY_BOL rather than a real
    /// character.
    /// </summary>
    private Yylex()
    {
        yy_buffer = new char[YY_BUFFER_SIZE];
        yy_buffer_read = 0;
        yy_buffer_index = 0;
        yy_buffer_start = 0;
        yy_buffer_end = 0;
        yy_at_bol = true;
        yy_lexical_state = 0;
    }

    /// <summary>
    /// Returns the next character as an int, or YY_EOF, reading more from yy_reader only when the
    /// buffered characters are used up.
    /// </summary>
    private int yy_advance()
    {
        if (yy_buffer_index < yy_buffer_read)
        {
            return yy_buffer[yy_buffer_index++];
        }

        // The pending lexeme is shifted to index 0 so the buffer can be refilled. For example,
        // with start=500 and read=512, 12 characters move to 0..11, then read=index=12 and up to
        // 500 new characters are read in.
        if (yy_buffer_start != 0)
        {
            //Ramène le lexème courant au début du tampon
            int source = yy_buffer_start;
            int destination = 0;
            while (source < yy_buffer_read)
            {
                yy_buffer[destination] = yy_buffer[source];
                source++;
                destination++;
            }
            yy_buffer_end -= yy_buffer_start;
            yy_buffer_start = 0;
            yy_buffer_read = destination;
            yy_buffer_index = destination;
            int lus = yy_reader.Read(yy_buffer, yy_buffer_read, yy_buffer.Length - yy_buffer_read);
            if (lus <= 0)
            {
                return YY_EOF;
            }
            yy_buffer_read += lus;
        }

        // When the buffer is full even after compacting, it is doubled rather than overwritten, so
        // a lexeme longer than 512 characters still fits.
        while (yy_buffer_index >= yy_buffer_read)
        {
            if (yy_buffer_index >= yy_buffer.Length)
            {
                yy_buffer = yy_double(yy_buffer);
            }
            int lus = yy_reader.Read(yy_buffer, yy_buffer_read, yy_buffer.Length - yy_buffer_read);
            if (lus <= 0)
            {
                return YY_EOF;
            }
            yy_buffer_read += lus;
        }

        return yy_buffer[yy_buffer_index++];
    }

    private void yy_move_end()
    {
        // Trims one trailing '\n' and then one '\r' from the matched text.
        if (yy_buffer_end > yy_buffer_start && '\n' == yy_buffer[yy_buffer_end - 1])
        {
            yy_buffer_end--;
        }
        if (yy_buffer_end > yy_buffer_start && '\r' == yy_buffer[yy_buffer_end - 1])
        {
            yy_buffer_end--;
        }
    }

    private void yy_mark_start()
    {
        yy_buffer_start = yy_buffer_index;
    }

    private void yy_mark_end()
    {
        yy_buffer_end = yy_buffer_index;
    }

    private void yy_to_mark()
    {
        yy_buffer_index = yy_buffer_end;
        // If the match ended on a line terminator (\r, \n, U+2028 or U+2029), the next token
        // starts with a YY_BOL lookahead.
        yy_at_bol = (yy_buffer_end > yy_buffer_start)
            && ('\r' == yy_buffer[yy_buffer_end - 1]
                || '\n' == yy_buffer[yy_buffer_end - 1]
                || '\u2028' == yy_buffer[yy_buffer_end - 1]
                || '\u2029' == yy_buffer[yy_buffer_end - 1]);
    }

    private string yytext()
    {
        return new string(yy_buffer, yy_buffer_start, yy_buffer_end - yy_buffer_start);
    }

    private char[] yy_double(char[] buf)
    {
        char[] nouveau = new char[2 * buf.Length];
        for (int i = 0; i < buf.Length; i++)
        {
            nouveau[i] = buf[i];
        }
        return nouveau;
    }

    /// <summary>
    /// Writes the message to the console and throws only when fatal is true. The one call here
    /// passes false, so scanning continues.
    /// </summary>
    private void yy_error(int code, bool fatal)
    {
        Console.Write(yy_error_string[code]);
        Console.Out.Flush();
        if (fatal)
        {
            throw new Exception("Fatal Error.\n");
        }
    }

    /// <summary>
    /// Each comma-separated entry is either a number or "value:count", meaning value repeated count
    /// times, and values fill the rows in order. For example, "0:3,5" gives 0,0,0,5. A run can
    /// continue into the next row because sequenceLength carries over.
    /// </summary>
    private static int[][] unpackFromString(int size1, int size2, string st)
    {
        int colonIndex = -1;
        string lengthString;
        int sequenceLength = 0;
        int sequenceInteger = 0;
        int commaIndex;
        string workString;

        int[][] res = new int[size1][];
        for (int i = 0; i < size1; i++)
        {
            res[i] = new int[size2];
        }
        for (int i = 0; i < size1; i++)
        {
            for (int j = 0; j < size2; j++)
            {
                if (sequenceLength != 0)
                {
                    res[i][j] = sequenceInteger;
                    sequenceLength--;
                    continue;
                }
                commaIndex = st.IndexOf(',');
                workString = (commaIndex == -1) ? st : st.Substring(0, commaIndex);
                st = st.Substring(commaIndex + 1);
                colonIndex = workString.IndexOf(':');
                if (colonIndex == -1)
                {
                    res[i][j] = int.Parse(workString);
                    continue;
                }
                lengthString = workString.Substring(colonIndex + 1);
                sequenceLength = int.Parse(lengthString);
                workString = workString.Substring(0, colonIndex);
                sequenceInteger = int.Parse(workString);
                res[i][j] = sequenceInteger;
                sequenceLength--;
            }
        }
        return res;
    }

    /// <summary>
    /// Retourne le symbole correspondant à un identifiant : constante, fonction, liste ou entrée.
    /// </summary>
    private Symbol SymboleIdentifiant(string test)
    {
        // "puissance" is tested first, so it is always the power token, whatever the WOLexemes
        // lists hold.
        if (test == "puissance") return new Symbol(WOParserSym.PUISSANCE);
        if (WOLexemes.EstUneConstante(test))
        {
            // Each name is added to its found list once, even if it appears several times.
            if (!WOLexemes.ConstantesTrouvees.Contains(test)) WOLexemes.ConstantesTrouvees.Add(test);
            // In ValeursBrutes mode, "_____c" is appended to constants except pi and e, and to
            // lists, but never to entries.
            if ((WOParserFonctionnement.ValeursBrutes == true) && (test != "pi") && (test != "e")) test += "_____c";
            return new Symbol(WOParserSym.CONSTANTE, test);
        }
        if (WOLexemes.EstUneFonction(test)) return new Symbol(WOParserSym.FONCTION_MATHS, test);
        if (WOLexemes.EstUneListe(test))
        {
            if (!WOLexemes.ListesTrouvees.Contains(test)) WOLexemes.ListesTrouvees.Add(test);
            if (WOParserFonctionnement.ValeursBrutes == true) test += "_____c";
            return new Symbol(WOParserSym.LIST, test);
        }
        if (WOLexemes.EstUneEntree(test))
        {
            if (!WOLexemes.EntreesTrouvees.Contains(test)) WOLexemes.EntreesTrouvees.Add(test);
            return new Symbol(WOParserSym.LIST, test);
        }
        // An unknown name does not throw. It sets WOParser.Erreur and returns an error symbol for
        // the parser to handle.
        WOParser.Erreur = test + " n'est pas connu.";
        return new Symbol(WOParserSym.error);
    }

    /// <summary>
    /// Retourne le symbole suivant, ou null en fin de texte.
    /// </summary>
    public Symbol next_token()
    {
        int lookahead;
        int anchor;
        // yy_state_dtrans has a single entry and yy_lexical_state is only ever 0, so every token
        // starts from the same state.
        int state = yy_state_dtrans[yy_lexical_state];
        int next_state;
        int last_accept_state = YY_NO_STATE;
        bool initial = true;

        yy_mark_start();
        if (yy_acpt[state] != YY_NOT_ACCEPT)
        {
            last_accept_state = state;
            yy_mark_end();
        }
        while (true)
        {
            if (initial && yy_at_bol)
            {
                lookahead = YY_BOL;
            }
            else
            {
                lookahead = yy_advance();
            }
            next_state = yy_nxt[yy_rmap[state]][yy_cmap[lookahead]];
            // End of input before any character of a token gives null. End of input in the middle
            // of a token is passed through the tables like any other lookahead.
            if (YY_EOF == lookahead && initial)
            {
                return null;
            }
            if (next_state != YY_F)
            {
                state = next_state;
                initial = false;
                if (yy_acpt[state] != YY_NOT_ACCEPT)
                {
                    last_accept_state = state;
                    yy_mark_end();
                }
                continue;
            }

            // Scanning stops at the first character with no transition. If no accepting state was
            // reached by then, the input cannot be matched and an exception is thrown.
            if (last_accept_state == YY_NO_STATE)
            {
                throw new Exception("Lexical Error: Unmatched Input.");
            }
            anchor = yy_acpt[last_accept_state];
            if ((YY_END & anchor) != 0)
            {
                yy_move_end();
            }
            // Rewinds to the end of the longest accepted match, so any characters read past it are
            // read again for the next token.
            yy_to_mark();
            switch (last_accept_state)
            {
                case 1:
                    return new Symbol(WOParserSym.PLUS);
                case 2:
                    return new Symbol(WOParserSym.TIMES);
                case 3:
                    return new Symbol(WOParserSym.DIVIDE);
                case 4:
                    return new Symbol(WOParserSym.MINUS);
                case 5:
                    return new Symbol(WOParserSym.LPAREN);
                case 6:
                    return new Symbol(WOParserSym.RPAREN);
                case 7:
                    return new Symbol(WOParserSym.SEPAR);
                case 8:
                case 15:
                    // Text is lowercased before classification, so names match regardless of case.
                    return SymboleIdentifiant(yytext().ToLower());
                case 9:
                case 16:
                case 18:
                    return new Symbol(WOParserSym.NUMBER, yytext().ToLower());
                case 13:
                    return new Symbol(WOParserSym.PUISSANCE);
                // Blank states return nothing. The loop resets to the start state and scans the
                // next token in the same call.
                case 10:
                case 11:
                case 12:
                    //Blancs ignorés
                    break;
                default:
                    yy_error(YY_E_INTERNAL, false);
                    break;
            }
            initial = true;
            state = yy_state_dtrans[yy_lexical_state];
            last_accept_state = YY_NO_STATE;
            yy_mark_start();
            if (yy_acpt[state] != YY_NOT_ACCEPT)
            {
                last_accept_state = state;
                yy_mark_end();
            }
        }
    }
}
