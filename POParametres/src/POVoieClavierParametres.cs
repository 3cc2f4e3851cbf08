using System;
namespace POParametres
{
	/// <summary>
	/// Paramètres d'un système proportionnel et intégral comportant un système de consigne sur la base d'un bouton et d'un clavier
	/// </summary>
	[Serializable]
    public class POVoieClavierParametres : POBoutonParametres
    {
        /// <summary>
        /// Crée les paramètres d'un système proportionnel et intégral comportant un système de consigne sur la base d'un bouton et d'un clavier
        /// </summary>
        public POVoieClavierParametres ()
            : base ("")
        {
            Grandeur = new BraveRen.WOGArbitraire ();
            // Uses the second associated unit, so the arbitrary quantity must offer at least two
            // units. Grandeur has to be assigned first because its own unit list is read here.
            Grandeur.NomUnite = Grandeur.UnitesAssociees[1];
            ValeurHaute = 10d;
        }
        /// <summary>
        /// Conserver si cela reste utilisé
        /// </summary>
        /// <param name="_info"></param>
        /// <param name="_context"></param>
        public POVoieClavierParametres (System.Runtime.Serialization.SerializationInfo _info, System.Runtime.Serialization.StreamingContext _context)
            : base (_info, _context)
        {
        }
        /// <summary>
        /// Conserver si cela reste utilisé
        /// </summary>
        /// <param name="_info"></param>
        /// <param name="_context"></param>
        public override void GetObjectData (System.Runtime.Serialization.SerializationInfo _info, System.Runtime.Serialization.StreamingContext _context)
        {
            // This class adds no fields, so only base data is written; the deserialization
            // constructor restores it through the base constructor.
            base.GetObjectData (_info, _context);
        }
    }
}
