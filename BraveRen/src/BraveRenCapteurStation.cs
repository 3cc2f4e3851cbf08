namespace BraveRen
{
    /// <summary>
    /// A sensor on a numbered station port; the port label is kept in step with the number, so both
    /// the constructor and the setter must rebuild it.
    /// </summary>
    public class BraveRenCapteurStation : BraveRenCapteur
    {
        /// <summary>
        /// Numéro de la connexion sur station, normalement constant
        /// 0, 1, 2 ou 3 selon la connexion
        /// </summary>
        protected byte m_NumeroConnexion;
        public byte NumeroConnexion
        {
            get
            {
                return m_NumeroConnexion;
            }
            set
            {
                // Label is one-based: port 0 gives "C1", port 3 gives "C4"; 255 gives "C256" since
                // the addition is done in int.
                m_NumeroConnexion = value;
                // Mise à jour du nom de la connexion
                m_NomConnexion = "C" + (m_NumeroConnexion + 1).ToString();
            }
        }

        public BraveRenCapteurStation(BraveRenStation _station, byte _numeroConnexion, string _nomCapteur, string _constructeurCapteur, int _nombreEntree)
            : base(_station, _nomCapteur, _constructeurCapteur, _nombreEntree)
        {
            // Sets the field directly, so the label is rebuilt here too.
            m_NumeroConnexion = _numeroConnexion;
            // Mise à jour du nom de la connexion
            m_NomConnexion = "C" + (m_NumeroConnexion + 1).ToString();
        }
    }
}
