/*
 * Defines the event payloads exchanged by the series buttons. A base class carries the series, and
 * its subclasses add a display flag, or the creation parameters together with a file-opening flag.
 * A separate class pairs an abscissa series with an ordinate series. Every field is readonly and
 * is set once in its constructor.
 */
using System;
using PODonnees;
using POParametres;


namespace Fensanix.Controles
{
    public class POEventBAArgs : EventArgs
    {
         public readonly POSerie Serie;

        public POEventBAArgs(POSerie _serie)
        {
            Serie = _serie;
        }
    }

    public class POEventBAChangeAffichageArgs : POEventBAArgs
    {
        public readonly bool AfficheSerie;

       public POEventBAChangeAffichageArgs(POSerie _serie, bool _afficheSerie)
            : base(_serie)
       {
            AfficheSerie = _afficheSerie;
        }
    }

    public class POEventBACreationArgs : POEventBAArgs
    {
        public readonly bool OuvertureFichier;
        public readonly POBoutonParametres Parametres;

       public POEventBACreationArgs(POSerie _serie, POBoutonParametres _param, bool _ouvertureFichier)
            : base(_serie)
       {
            Parametres = _param;
            OuvertureFichier = _ouvertureFichier;
        }
    }

    public class POEventCreerBtnOrdonneeArgs : EventArgs
    {
        public readonly POSerie m_SerieAbscisse;
        public readonly POSerie m_SerieOrdonnee;

        public POEventCreerBtnOrdonneeArgs(POSerie _serieAbscisse, POSerie _serieOrdonnee)
        {
            // Unlike the other payloads, this one refuses null: a null for either series throws
            // ArgumentNullException without a parameter name.
            if (_serieAbscisse == null || _serieOrdonnee == null)
            {
                throw new ArgumentNullException();
            }
            m_SerieAbscisse = _serieAbscisse;
            m_SerieOrdonnee = _serieOrdonnee;
        }
    }
}
