/*
 * Converts keyboard-channel parameters into a data series and back: the constructor and the
 * Parametres setter copy values in, and RetourneParametres builds a fresh parameter object from
 * the series' current state.
 */
using System;
using POParametres;

namespace PODonnees
{
    [System.Serializable]
    public class POSerieVoieClavier : POSerie
    {
        public POVoieClavierParametres Parametres
        {
            // Each read builds a new object, so edits to it reach the series only when it is
            // assigned back.
            get { return (POVoieClavierParametres)RetourneParametres(); }
            set { AffecteParametres(value); }
        }

        public POSerieVoieClavier(POVoieClavierParametres _parametres)
            : base(_parametres.Nom, _parametres.Grandeur)
        {
            ValeurBasse = _parametres.ValeurBasse;
            ValeurHaute = _parametres.ValeurHaute;
        }

        /// <summary>
        /// Deserialization constructor; all state is restored by the base class.
        /// </summary>
        public POSerieVoieClavier(System.Runtime.Serialization.SerializationInfo _info, System.Runtime.Serialization.StreamingContext _context)
            : base(_info, _context)
        {
        }

        private void AffecteParametres(POVoieClavierParametres _param)
        {
            ValeurBasse = _param.ValeurBasse;
            ValeurHaute = _param.ValeurHaute;
            // Nom is not copied, so assigning parameters keeps the series' existing name.
            Grandeur = _param.Grandeur;
        }

        public override POBoutonParametres RetourneParametres()
        {
            POVoieClavierParametres param = new POVoieClavierParametres();

            param.Nom = Nom;
            param.Grandeur = Grandeur;
            param.ValeurBasse = ValeurBasse;
            param.ValeurHaute = ValeurHaute;

            return param;
        }
    }
}
