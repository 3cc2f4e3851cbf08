namespace WOCommandeMultimex
{
    /// <summary>Vitesses de la commande ZBAUDS : les valeurs sont des index de 0 à 3, pas des bauds</summary>
    public enum Vitesse : int
    {
        V9600 = 0,
        V19200 = 1,
        V38400 = 2,
        V57600 = 3,
    }
}
