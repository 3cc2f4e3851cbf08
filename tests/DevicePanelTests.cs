// Tests of the device panel (003 POIHMBaseAppareil with the 004 capsule panel it loads by name):
// the factory's registry of the connected device, the voltmeter's change of quantity, a sensor
// control given another sensor, and the saved parameters of a sensor. The stations are plain
// BraveRenStation objects with real 008 capsules plugged in; no hardware.
using System.IO;
using System.Linq;
using BraveRen;
using POIHMBaseAppareil;
using WOCapsules;
using Xunit;

namespace Fensanix.Tests
{
    /// <summary>
    /// The tests in this collection share the factory's static registry (AppareilConnecte,
    /// AppareilControl, Entrees), and xUnit runs tests of one collection one after another, so no
    /// test sees another's panel appear mid-run.
    /// </summary>
    [Collection("Appareils")]
    public class DevicePanelTests
    {
        /// <summary>
        /// A station whose capsules are already plugged in, as after its detection.
        /// </summary>
        private class StationCapsules : BraveRenStation
        {
            /// <summary>
            /// The maker passed here is what the factory turns into the panel type checked in the
            /// first test, POIHMZenlavex.POAppareilZenlavex.
            /// </summary>
            public StationCapsules(string _nom) : base(_nom, "Zenlavex", true) { }

            public void Branche(BraveRenCapteurStation _capteur)
            {
                // Capsules are keyed by their connection number, so plugging a second capsule on
                // the same number replaces the first.
                m_Capteurs[_capteur.NumeroConnexion] = _capteur;
            }
        }

        [Fact]
        public void UnPanneauConstruitPourSonImageNeRemplacePasLAppareilConnecte()
        {
            StationCapsules t_connectee = new StationCapsules("Multimex");
            WOCapsuleVoltmetre2V t_capsule = new WOCapsuleVoltmetre2V(t_connectee, 1);
            t_connectee.Branche(t_capsule);
            t_connectee.EtatAppareil = E_EtatAppareil.OK;

            // Building the panel for a station whose capsule is plugged and whose state is OK is
            // what fills the factory's registry asserted below.
            POAppareilControl t_panneau = POFabricationAppareilControl.CreeAppareilControl(t_connectee);

            Assert.Equal("POIHMZenlavex.POAppareilZenlavex", t_panneau.GetType().FullName);
            Assert.Same(t_connectee, t_panneau.Appareil);
            Assert.Same(t_connectee, POFabricationAppareilControl.AppareilConnecte);
            Assert.Same(t_panneau, POFabricationAppareilControl.AppareilControl);
            // The registry's inputs are the plugged capsule's own inputs, element by element.
            Assert.Equal(t_capsule.Entrees, POFabricationAppareilControl.Entrees);

            // The preferences dialog builds a panel for a device that is only instantiated.
            StationCapsules t_pourImage = new StationCapsules("MuBrarenia");
            // Unlike the first station, this one has no capsule and its state is never set to OK,
            // and the asserts after require that building its panel leaves the registry naming the
            // first station and panel.
            POAppareilControl t_panneauImage = POFabricationAppareilControl.CreeAppareilControl(t_pourImage);

            Assert.NotNull(t_panneauImage.GetImageAppareil());
            Assert.Same(t_connectee, POFabricationAppareilControl.AppareilConnecte);
            Assert.Same(t_panneau, POFabricationAppareilControl.AppareilControl);
        }

        [Fact]
        public void LeVoltmetreDonneUneAutreGrandeurASonEntreeEtLeSignale()
        {
            StationCapsules t_station = new StationCapsules("Multimex");
            WOCapsuleVoltmetre2V t_capsule = new WOCapsuleVoltmetre2V(t_station, 1);
            t_station.Branche(t_capsule);
            t_station.EtatAppareil = E_EtatAppareil.OK;
            WOEntreeCapteurModifiable t_entree = (WOEntreeCapteurModifiable)t_capsule.Entrees[0];
            // The reading under the original quantity is kept as the reference for the scaled
            // reading after the change.
            double t_tension = t_entree.TraiteLecture(0.75);

            POAppareilControl t_panneau = POFabricationAppareilControl.CreeAppareilControl(t_station);
            WOEntreeCapteur t_entreeSignalee = null;
            t_panneau.ChangeGrandeurEntree += delegate(object _sender, POEventChangeGrandeurArgs _args) { t_entreeSignalee = _args.Entree; };
            POVoltmetreControlSimple t_voltmetre = t_panneau.Controls.OfType<POVoltmetreControlSimple>().Single();
            // The input's context menu is looked up by the input's name.
            Assert.Contains(POFabricationAppareilControl.GetMenuItemEntree(t_entree.NomEntree), t_item => t_item.Text == "Changer de grandeur...");

            // 0..2 V becomes 0..1000 Pa.
            t_voltmetre.ChangeGrandeur(t_entree, new WOGPression(), 0, 1000, 0, 2);

            // Mapping 0..2 V onto 0..1000 Pa multiplies by 1000 / 2 = 500, so the same raw 0.75
            // must now give 500 times the former value, compared to 9 decimals.
            Assert.Equal(t_tension * 500, t_entree.TraiteLecture(0.75), 9);
            // The panel forwards the change as ChangeGrandeurEntree, carrying the very input that
            // was changed.
            Assert.Same(t_entree, t_entreeSignalee);
            // The saved parameters, also found by input name, hold the new quantity, the modified
            // flag and the top of the voltage range, 2.
            POParametres.POEntreeParametres t_parametres = POFabricationAppareilControl.GetParamatresEntree(t_entree.NomEntree);
            Assert.Equal("Pression", t_parametres.Grandeur.NomGrandeur);
            Assert.True(t_parametres.EntreeModifiee);
            Assert.Equal(2, t_parametres.ValeurHauteTension);
        }

        [Fact]
        public void UnControleDeCapteurPrendUnAutreCapteurOuLeMemeDeNouveau()
        {
            StationCapsules t_station = new StationCapsules("Multimex");
            WOCapsuleVoltmetre2V t_capsule = new WOCapsuleVoltmetre2V(t_station, 1);
            t_station.Branche(t_capsule);
            t_station.EtatAppareil = E_EtatAppareil.OK;
            // The factory's panel holds exactly one simple voltmeter control for the single
            // capsule.
            POCapteurControl t_controle = POFabricationAppareilControl.CreeAppareilControl(t_station).Controls.OfType<POVoltmetreControlSimple>().Single();

            // The same sensor again, then another one whose input has the same name
            t_controle.Capteur = t_capsule;
            // This capsule is never plugged into the station; it only shares connection number 1
            // and therefore its input names.
            WOCapsuleVoltmetre2V t_autre = new WOCapsuleVoltmetre2V(t_station, 1);
            t_controle.Capteur = t_autre;

            // After the swap, a lookup by the first capsule's input name must return the second
            // capsule's input, so the control rebinds its parameters to the new sensor.
            Assert.Same(t_autre.Entrees[0], t_controle.GetParametresEntrees(t_capsule.Entrees[0].NomEntree).Entree);
        }

        [Fact]
        public void LeNombreDEntreesDuCapteurEstRelu()
        {
            StationCapsules t_station = new StationCapsules("Multimex");
            POParametres.POCapteurParametres t_parametres = new POParametres.POCapteurParametres(new WOCapsuleVoltmetre2V(t_station, 1));
            t_parametres.NombreEntree = 1;
            var t_format = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            using (MemoryStream t_flux = new MemoryStream())
            {
                // A round trip through BinaryFormatter must keep the number of inputs.
                t_format.Serialize(t_flux, t_parametres);
                t_flux.Position = 0;
                Assert.Equal(1, ((POParametres.POCapteurParametres)t_format.Deserialize(t_flux)).NombreEntree);
            }
            // as a document saved without it holds it
            System.Runtime.Serialization.SerializationInfo t_info = new System.Runtime.Serialization.SerializationInfo(typeof(POParametres.POCapteurParametres), new System.Runtime.Serialization.FormatterConverter());
            // These entries leave out the number of inputs, as a document saved without it would.
            t_info.AddValue("Nom", "Voltmètre");
            t_info.AddValue("Constructeur", "Zenlavex");
            t_info.AddValue("TypeCapteur", BraveRenCapteur.E_TypeCapteur.Voltmetre);
            t_info.AddValue("TypeMesure", "Tension");
            t_info.AddValue("NomCapteur", "Voltmètre");
            t_info.AddValue("NumeroConnexion", 1);
            // The deserialization constructor must accept the missing entry and give 0 inputs.
            Assert.Equal(0, new POParametres.POCapteurParametres(t_info, new System.Runtime.Serialization.StreamingContext()).NombreEntree);
        }
    }
}
