// Stand-in for TUVienna.CS_CUP.Runtime.Symbol (the LALR parser runtime no registry serves):
// a grammar symbol on the parse stack, with only the members AlvaTec uses.
namespace TUVienna.CS_CUP.Runtime
{
    public class Symbol
    {
        public int sym;
        public int parse_state;
        public int left;
        public int right;
        public object value;

        public Symbol(int _sym)
        {
            sym = _sym;
        }

        public Symbol(int _sym, object _value)
        {
            sym = _sym;
            value = _value;
        }

        public Symbol(int _sym, int _left, int _right, object _value)
        {
            sym = _sym;
            left = _left;
            right = _right;
            value = _value;
        }
    }
}
