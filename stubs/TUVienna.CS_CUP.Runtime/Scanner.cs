// Stand-in for TUVienna.CS_CUP.Runtime.Scanner (the LALR parser runtime no registry serves):
// the token source a parser reads; null means end of input.
namespace TUVienna.CS_CUP.Runtime
{
    public interface Scanner
    {
        Symbol next_token();
    }
}
