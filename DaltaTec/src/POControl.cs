/*
 * Declares void delegate types taking no argument or one argument.
 */
using System.Windows.Forms;


namespace DaltaTec
{
    public delegate void POAction();
    public delegate void POAction<T>(T arg); 
}
