// Stand-in for TUVienna.CS_CUP.Runtime.mStack (the LALR parser runtime no registry serves):
// a view of the parser's stack whose elementAt(i) counts from the bottom, as the actions expect.
using System.Collections;

namespace TUVienna.CS_CUP.Runtime
{
    public class mStack : Stack
    {
        private readonly Stack m_Interne;

        public mStack(Stack _pile)
        {
            mStack t_vue = _pile as mStack;
            m_Interne = t_vue != null ? t_vue.m_Interne : _pile;
        }

        public override int Count
        {
            get { return m_Interne.Count; }
        }

        public object elementAt(int _index)
        {
            // Stack.ToArray() lists the top first.
            object[] t_elements = m_Interne.ToArray();
            return t_elements[t_elements.Length - 1 - _index];
        }
    }
}
