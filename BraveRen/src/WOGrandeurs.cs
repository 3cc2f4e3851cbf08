/*
 * Offers the catalogue of physical quantities by French name in two ways. On first read, Grandeurs
 * builds a shared dictionary holding one instance of each of the 28 quantities, and it returns
 * that same dictionary afterwards. NouvelleReferenceGrandeur instead creates a new, independent
 * instance for a name on every call. Both use the same 28 names, and any name
 * NouvelleReferenceGrandeur does not know yields an arbitrary quantity, so it always returns a
 * non-null object.
 */
using System.Collections.Generic;

namespace BraveRen
{
    public static class WOGrandeurs
    {
        /// <summary>
        /// Retourne la liste des grandeurs et leur nom sous forme de Dictionary
        /// <example> Ici testWOGGrandeurs est une liste de type Dictionnary
        /// <para> testWOsGrandeurs = WOsGrandeurs.Grandeurs </para>
        /// </example>
        /// </summary>
        public static Dictionary<string, BraveRenGrandeur> Grandeurs
        {
            get
            {
                // The first read finds no dictionary, creates it and falls through to fill it;
                // every later read takes the else branch and returns the filled dictionary without
                // adding again.
                if (m_Grandeurs == null)
                    m_Grandeurs = new Dictionary<string, BraveRenGrandeur>();

                else
                    return m_Grandeurs;

                // Keys are the lookup names, and the instances stored here are shared by every
                // caller of Grandeurs, so changing one changes it for all of them.
                m_Grandeurs.Add("Conductance", new WOGConductivite());
                m_Grandeurs.Add("Eclairement énergétique", new WOGEclairementEnergetique());
                m_Grandeurs.Add("Eclairement lumineux", new WOGEclairementLumineux());
                m_Grandeurs.Add("Tension électrique", new WOGTensionElectrique());
                m_Grandeurs.Add("Angle", new WOGAngle());
                m_Grandeurs.Add("Grandeur arbitraire", new WOGArbitraire());
                m_Grandeurs.Add("Force", new WOGForce());
                m_Grandeurs.Add("Pression", new WOGPression());
                m_Grandeurs.Add("Puissance", new WOGPuissance());
                m_Grandeurs.Add("Masse", new WOGMasse());
                m_Grandeurs.Add("Longueur", new WOGLongueur());
                m_Grandeurs.Add("Intensité électrique", new WOGCourantElectrique());
                m_Grandeurs.Add("Durée", new WOGDuree());
                m_Grandeurs.Add("Quantité de matière", new WOGQuantiteMatiere());
                m_Grandeurs.Add("Intensité lumineuse", new WOGIntensiteLumineuse());
                m_Grandeurs.Add("Température", new WOGTemperature());
                m_Grandeurs.Add("Champ magnétique", new WOGChampMagnetique());
                m_Grandeurs.Add("Vitesse angulaire", new WOGVitesseAngulaire());
                m_Grandeurs.Add("Résistance", new WOGResistance());
                m_Grandeurs.Add("Volume", new WOGVolume());
                m_Grandeurs.Add("Surface", new WOGSurface());
                m_Grandeurs.Add("Fréquence", new WOGFrequence());
                m_Grandeurs.Add("Débit", new WOGDebit());
                m_Grandeurs.Add("Concentration", new WOGConcentration());
                m_Grandeurs.Add("Energie", new WOGEnergie());
                m_Grandeurs.Add("Vitesse", new WOGVitesse());
                m_Grandeurs.Add("Accélération", new WOGAcceleration());
                m_Grandeurs.Add("Grandeur acoustique", new WOGGrandeurAcoustique());
                // Only the first read reaches this return, so the 28 entries are added exactly
                // once.
                return m_Grandeurs;
            }
        }


        /// <summary>
        /// Retourne la copie d'une grandeur grâce a son nom, les grandeurs arbitraires sont accessibles via le nom : "Grandeur Arbitraire"
        /// <example>ondeTest est une grandeur de base : 
        /// <para> ondeTest = WOsGrandeurs.NouvelleReferenceGrandeur("Longueur")</para>
        /// </example>
        /// </summary>
        /// <param name="_NomGrandeur"> le nom de la grandeur souhaitée </param>
        /// <returns></returns>
        public static BraveRenGrandeur NouvelleReferenceGrandeur(string _NomGrandeur)
        {
            // Matching is exact and case-sensitive, so a name spelled with different case or
            // accents falls to the default branch.
            switch (_NomGrandeur)
            {
                case "Conductance":
                    // Each call returns a new object, so the caller may change it without
                    // affecting the shared instances in Grandeurs.
                    return (new WOGConductivite());

                case "Eclairement énergétique":
                    return (new WOGEclairementEnergetique());

                case "Eclairement lumineux":
                    return (new WOGEclairementLumineux());

                case "Tension électrique":
                    return (new WOGTensionElectrique());

                case "Angle":
                    return (new WOGAngle());

                // The arbitrary quantity is reached both by this name and by the default branch.
                case "Grandeur arbitraire":
                    return (new WOGArbitraire());

                case "Force":
                    return (new WOGForce());

                case "Pression":
                    return (new WOGPression());

                case "Puissance":
                    return (new WOGPuissance());

                case "Masse":
                    return (new WOGMasse());

                case "Longueur":
                    return (new WOGLongueur());

                case "Intensité électrique":
                    return (new WOGCourantElectrique());

                case "Durée":
                    return (new WOGDuree());

                case "Quantité de matière":
                    return (new WOGQuantiteMatiere());

                case "Intensité lumineuse":
                    return (new WOGIntensiteLumineuse());

                case "Température":
                    return (new WOGTemperature());

                case "Champ magnétique":
                    return (new WOGChampMagnetique());

                case "Vitesse angulaire":
                    return (new WOGVitesseAngulaire());

                case "Résistance":
                    return (new WOGResistance());

                case "Volume":
                    return (new WOGVolume());

                case "Surface":
                    return (new WOGSurface());

                case "Fréquence":
                    return (new WOGFrequence());

                case "Débit":
                    return (new WOGDebit());

                case "Concentration":
                    return (new WOGConcentration());

                case "Energie":
                    return (new WOGEnergie());

                case "Vitesse":
                    return (new WOGVitesse());

                case "Accélération":
                    return (new WOGAcceleration());

                case "Grandeur acoustique":
                    // When adding a quantity, add the same name both here and in Grandeurs, so the
                    // two lookups offer the same set.
                    return (new WOGGrandeurAcoustique());

                // Unknown names, including null, return a new WOGArbitraire rather than failing;
                // for example, Grandeur Arbitraire with a capital A lands here and still gives an
                // arbitrary quantity.
                default:
                    return (new WOGArbitraire());
            }
        }

        /// <summary>
        /// Stays null until Grandeurs is first read.
        /// </summary>
        private static Dictionary<string, BraveRenGrandeur> m_Grandeurs;
    }

}
