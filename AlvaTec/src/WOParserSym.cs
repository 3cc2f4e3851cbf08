/// <summary>
/// Defines fifteen distinct integer token codes from 0 to 14, one per token kind such as numbers,
/// operators, parentheses, lists, constants and functions, with EOF as 0 and error as 1.
/// </summary>
public class WOParserSym {
  public const int UMINUS = 8;
  public const int PUISSANCE = 9;
  public const int NUMBER = 11;
  public const int LPAREN = 4;
  public const int LIST = 14;
  public const int error = 1;
  public const int DIVIDE = 6;
  public const int EOF = 0;
  public const int MINUS = 7;
  public const int FONCTION_MATHS = 13;
  public const int PLUS = 2;
  public const int SEPAR = 10;
  public const int CONSTANTE = 12;
  public const int RPAREN = 5;
  public const int TIMES = 3;
};
