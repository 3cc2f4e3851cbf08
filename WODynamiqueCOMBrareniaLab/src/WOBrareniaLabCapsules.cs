/*
 * Defines the interface's built-in ammeter and voltmeter capsules. Each constructor passes a
 * display name, an input count and a connection number to BraveRenCapsule, then configures every
 * input (number, "EA" name, range, physical quantity) before calling InitialiseEntrees. A
 * two-input capsule numbers its second input one above _numeroEntree, so it occupies two
 * consecutive input numbers.
 */
using BraveRen;
using WOCapsules;
using WOSerialPort;
using WORS232StationBrarenia2;

namespace WODynamiqueCOMBrareniaLab
{
	//_____________________________________________________
	///<summary>
	/// Classe qui gére les capteurs dynamiques interface BrareniaLab
	///</summary>
	//_____________________________________________________
    public class WOCapsuleIntegree250mA : BraveRenCapsule
    {
        public WOCapsuleIntegree250mA(BraveRenStation _station, byte _numeroConnexion, byte _numeroEntree)
            : base(_station, "Ampèremètre 250mA", 1, _numeroConnexion)
        {
            // The single input is edited in place, and its name is built from its number:
            // _numeroEntree 12 gives "EA12".
            m_Entrees[0].NumeroEntree = _numeroEntree;
            m_Entrees[0].NomEntree = "EA" + m_Entrees[0].NumeroEntree;
            m_Entrees[0].ValeurBasse = -0.25;
            m_Entrees[0].ValeurHaute = 0.25;
            m_Entrees[0].Grandeur = new WOGCourantElectrique();
            m_ValeurReconnaissance = 0x00;
            m_TypeCapteur = E_TypeCapteur.Amperemetre;
            m_TypeMesure = "Ampèremètre";
            // InitialiseEntrees is called last, after every input field is set, so it sees the
            // final values.
            InitialiseEntrees();
        }
    }

    public class WOCapsuleIntegree1000mA : BraveRenCapsule
    {
        public WOCapsuleIntegree1000mA(BraveRenStation _station, byte _numeroConnexion, byte _numeroEntree)
            : base(_station, "Ampèremètre 250/1000mA", 2, _numeroConnexion)
        {
            m_Entrees[0].NumeroEntree = _numeroEntree;
            m_Entrees[0].NomEntree = "EA" + m_Entrees[0].NumeroEntree;
            // The first input keeps the ±0.25 range and the second gets ±1, so one capsule exposes
            // both calibers as separate inputs.
            m_Entrees[0].ValeurBasse = -0.25;
            m_Entrees[0].ValeurHaute = 0.25;
            m_Entrees[0].Grandeur = new WOGCourantElectrique();
            m_Entrees[0].DenominationEntree = "Ampèremètre 250mA";
            // The second input is numbered one above the first: with _numeroEntree 14 the inputs
            // are EA14 and EA15.
            m_Entrees[1].NumeroEntree = (byte)(_numeroEntree + 1);
            m_Entrees[1].NomEntree = "EA" + m_Entrees[1].NumeroEntree;
            m_Entrees[1].ValeurBasse = -1;
            m_Entrees[1].ValeurHaute = 1;
            m_Entrees[1].Grandeur = new WOGCourantElectrique();
            m_ValeurReconnaissance = 0x00;
            m_TypeCapteur = E_TypeCapteur.Amperemetre;
            m_TypeMesure = "Ampèremètre";
            InitialiseEntrees();
        }
    }

    public class WOCapsuleIntegree6V : BraveRenCapsule
    {
        public WOCapsuleIntegree6V(BraveRenStation _station, byte _numeroConnexion, byte _numeroEntree)
            : base(_station, "Voltmètre 6/25V", 2, _numeroConnexion)
        {
            //cree l'entree
            m_Entrees[0] = new BraveRenCapsuleEntreeModifiable(this, WOEntreeCapteur.E_TypeEntree.Analogique, _numeroEntree, -25, 25);
            // Voltmeter inputs are new BraveRenCapsuleEntreeModifiable objects that take their
            // range in the constructor, rather than being edited in place as in the ammeters. The
            // name is set after creation because it reads NumeroEntree.
            m_Entrees[0].NomEntree = "EA" + m_Entrees[0].NumeroEntree;
            m_Entrees[0].Grandeur = new WOGTensionElectrique();
            m_Entrees[0].DenominationEntree = "Voltmètre 25V";

            // With _numeroEntree 10 this yields EA10 (±25) and EA11 (±6).
            m_Entrees[1] = new BraveRenCapsuleEntreeModifiable(this, WOEntreeCapteur.E_TypeEntree.Analogique, (byte)(_numeroEntree + 1), -6, 6);
            m_Entrees[1].NomEntree = "EA" + m_Entrees[1].NumeroEntree;
            m_Entrees[1].DenominationEntree = "Voltmètre 6V";
            m_Entrees[1].Grandeur = new WOGTensionElectrique();
            // Of the four capsules, only this one sets m_ValeurReconnaissance to 0x50.
            m_ValeurReconnaissance = 0x50;
            m_TypeCapteur = E_TypeCapteur.Voltmetre;
            m_TypeMesure = "Voltmètre";
            InitialiseEntrees();
        }
    }

    public class WOCapsuleIntegree25V : BraveRenCapsule
    {
        public WOCapsuleIntegree25V(BraveRenStation _station, byte _numeroConnexion, byte _numeroEntree)
            : base(_station, "Voltmètre 25V", 1, _numeroConnexion)
        {
            //cree l'entree
            m_Entrees[0] = new BraveRenCapsuleEntreeModifiable(this, WOEntreeCapteur.E_TypeEntree.Analogique, _numeroEntree, -25, 25);
            m_Entrees[0].NomEntree = "EA" + m_Entrees[0].NumeroEntree;
            m_Entrees[0].Grandeur = new WOGTensionElectrique();
            m_Entrees[0].DenominationEntree = "Voltmètre 25V";
            m_ValeurReconnaissance = 0x00;
            m_TypeCapteur = E_TypeCapteur.Voltmetre;
            m_TypeMesure = "Voltmètre";
            InitialiseEntrees();
        }
    }
}
