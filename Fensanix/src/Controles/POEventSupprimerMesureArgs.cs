/*
 * Event arguments naming one measure by its number within a series; both values are fixed at
 * construction and read-only afterwards.
 */
using System;
using PODonnees;

namespace Fensanix.Controles
{
    public class POEventSupprimerMesureArgs : EventArgs
    {
        private int m_NumeroMesure;

        public int NumeroMesure
        {
            get { return m_NumeroMesure; }
        }
        private POSerie m_Serie;

        public POSerie Serie
        {
            get { return m_Serie; }
        }

        public POEventSupprimerMesureArgs(int _numeroMesure, POSerie _serie)
        {
            m_NumeroMesure = _numeroMesure;
            m_Serie = _serie;
        }
    }
}
