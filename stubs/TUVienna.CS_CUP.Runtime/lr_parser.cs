// Stand-in for TUVienna.CS_CUP.Runtime.lr_parser (the LALR parser runtime no registry serves):
// the table-driven LALR parse loop over the packed tables of a generated parser, with only the
// members AlvaTec uses. Error recovery is not done: a syntax error throws.
using System;
using System.Collections;

namespace TUVienna.CS_CUP.Runtime
{
    public abstract class lr_parser
    {
        private Scanner m_Scanner;
        private bool m_Fini;
        private readonly Stack m_Pile = new Stack();

        protected lr_parser()
        {
        }

        protected lr_parser(Scanner _scanner)
        {
            m_Scanner = _scanner;
        }

        public abstract short[][] production_table();
        public abstract short[][] action_table();
        public abstract short[][] reduce_table();
        protected abstract void init_actions();
        public abstract Symbol do_action(int act_num, lr_parser parser, Stack stack, int top);
        public abstract int start_state();
        public abstract int start_production();
        public abstract int EOF_sym();
        public abstract int error_sym();

        public void done_parsing()
        {
            m_Fini = true;
        }

        public virtual Symbol scan()
        {
            Symbol t_symbole = m_Scanner.next_token();
            return t_symbole ?? new Symbol(EOF_sym());
        }

        public virtual void unrecovered_syntax_error(Symbol cur_token)
        {
            // This stub throws at once with its own message. CUP's version instead calls
            // report_fatal_error, which calls done_parsing, reports the error and then throws.
            throw new Exception("Syntax error: unexpected symbol " + cur_token.sym);
        }

        /// <summary>
        /// Packed tables: 16-bit units written as "/ooo" (octal) or "/uXXXX" (hex); two units give
        /// the row count, then each row is two units of length followed by its entries, each
        /// stored as value + 2.
        /// </summary>
        protected static short[][] unpackFromStrings(string[] sa)
        {
            string t_texte = string.Concat(sa);
            int t_pos = 0;
            Func<int> t_lit = delegate()
            {
                if (t_pos >= t_texte.Length || t_texte[t_pos] != '/')
                    throw new FormatException("Packed table truncated or malformed at " + t_pos);
                int t_valeur;
                if (t_texte[t_pos + 1] == 'u')
                {
                    t_valeur = Convert.ToInt32(t_texte.Substring(t_pos + 2, 4), 16);
                    t_pos += 6;
                }
                else
                {
                    t_valeur = Convert.ToInt32(t_texte.Substring(t_pos + 1, 3), 8);
                    t_pos += 4;
                }
                return t_valeur;
            };
            int t_nbLignes = (t_lit() << 16) | t_lit();
            short[][] t_table = new short[t_nbLignes][];
            for (int i = 0; i < t_nbLignes; i++)
            {
                int t_longueur = (t_lit() << 16) | t_lit();
                t_table[i] = new short[t_longueur];
                for (int j = 0; j < t_longueur; j++)
                    t_table[i][j] = (short)(t_lit() - 2);
            }
            if (t_pos != t_texte.Length)
                throw new FormatException("Packed table longer than its row count");
            return t_table;
        }

        // A row is a list of (key, value) pairs ending with the default pair (-1, default).
        private static short Cherche(short[] _ligne, int _cle, short _defaut)
        {
            if (_ligne == null) return _defaut;
            for (int i = 0; i + 1 < _ligne.Length; i += 2)
            {
                if (_ligne[i] == _cle || _ligne[i] == -1) return _ligne[i + 1];
            }
            return _defaut;
        }

        public Symbol parse()
        {
            short[][] t_productions = production_table();
            short[][] t_actions = action_table();
            short[][] t_gotos = reduce_table();
            init_actions();
            m_Fini = false;
            m_Pile.Clear();
            Symbol t_depart = new Symbol(0);
            t_depart.parse_state = start_state();
            m_Pile.Push(t_depart);
            int t_sommet = 0;
            Symbol t_courant = scan();
            Symbol t_resultat = null;
            while (!m_Fini)
            {
                int t_etat = ((Symbol)m_Pile.Peek()).parse_state;
                short t_action = Cherche(t_actions[t_etat], t_courant.sym, 0);
                if (t_action > 0)
                {
                    t_courant.parse_state = t_action - 1;
                    m_Pile.Push(t_courant);
                    t_sommet++;
                    t_courant = scan();
                }
                else if (t_action < 0)
                {
                    int t_production = -t_action - 1;
                    t_resultat = do_action(t_production, this, m_Pile, t_sommet);
                    for (int i = 0; i < t_productions[t_production][1]; i++)
                    {
                        m_Pile.Pop();
                        t_sommet--;
                    }
                    int t_etatSous = ((Symbol)m_Pile.Peek()).parse_state;
                    t_resultat.parse_state = Cherche(t_gotos[t_etatSous], t_productions[t_production][0], -1);
                    m_Pile.Push(t_resultat);
                    t_sommet++;
                }
                else
                {
                    // CUP first calls syntax_error and tries error_recovery, reaching
                    // unrecovered_syntax_error only when recovery fails; this stub skips both. If
                    // an override of unrecovered_syntax_error returns instead of throwing, parse
                    // gives null.
                    unrecovered_syntax_error(t_courant);
                    return null;
                }
            }
            return t_resultat;
        }
    }
}
