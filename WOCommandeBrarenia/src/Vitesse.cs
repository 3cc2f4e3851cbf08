/*
 * Lists four speeds as codes 0 to 3, not as the rates themselves.
 */
namespace WOCommandeBrarenia
{
	public enum Vitesse : int
	{
		V9600 = 0,
		V19200 = 1,
		V38400 = 2,
		V57600 = 3,
	}
}
