/*
 * Event arguments for editing a measure: they carry the new value on top of the measure number and
 * series stored by the base.
 */
using PODonnees;

namespace Fensanix.Controles
{
    public class POEventModifierMesureArgs : POEventSupprimerMesureArgs
    {
        private double m_Valeur;

        public double Valeur
        {
            get { return m_Valeur; }
        }

        public POEventModifierMesureArgs(int _numeroMesure, POSerie _serie, double _valeur)
            : base(_numeroMesure, _serie)
        {
            m_Valeur = _valeur;
        }
    }
}
