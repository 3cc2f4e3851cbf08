/*
 * Supplies the device-specific pictures, sensor controls and dialogs for one kind of device, on
 * top of the shared device control it derives from. GetImageCapteur picks an input picture from
 * the input type, the sensor type, the input's upper and lower bounds and the sensor name.
 * GetImageCible picks a target picture from the sensor name alone. Both fall back to the base
 * class when nothing matches. CreerCapteur builds dedicated controls for the oxymeter and
 * double-fork capsules, and the property and time-acquisition dialogs are swapped for this
 * device's own.
 */
using System.Windows.Forms;
using System.Drawing;

using POParametres;
using DaltaTec;

using POIHMBaseAppareil;

using POIHMZenlavex.Dialogs;
using WOCapsules;
using POIHMBaseAppareil.Dialog;

namespace POIHMZenlavex
{
    public class POAppareilZenlavex : POIHMBaseAppareil.POAppareilControl
    {
        /// <summary>
        /// Hands this device to a new properties dialog before showing it, so the dialog can read
        /// it while displayed; ShowDialog is modal and returns only when the user closes the
        /// dialog.
        /// </summary>
        protected override void AfficheBoitePropriete()
        {
            POAppareilProperties _dialog = new POAppareilProperties();

            _dialog.Appareil = this;
            _dialog.ShowDialog();
        }

        public override Image GetImageCapteur(BraveRen.WOEntreeCapteur _entree)
        {
            // Binary inputs get the front picture whatever their sensor type, because this test
            // runs before the sensor-type switch.
            if (_entree.TypeEntree == BraveRen.WOEntreeCapteur.E_TypeEntree.Binaire)
            {
                return Resource1.front;
            }

            // Within each case the tests run in order and the first match returns. A case that
            // matches nothing breaks out to the base fallback at the end. Bounds are compared with
            // exact double equality, so a bound must equal the literal exactly: a voltmeter input
            // with upper bound 15.0 and lower bound 0.0 gets voltmetre_a15, while upper 15.0 with
            // lower -15.0 gets voltmetre_r15.
            switch (_entree.Capteur.TypeCapteur)
            {
                case BraveRen.BraveRenCapteur.E_TypeCapteur.Voltmetre:
                    if (_entree.ValeurHaute == 6.0)
                        return Resource1.voltmetre_r6;
                    if (_entree.ValeurHaute == 15.0)
                    {
                        if (_entree.ValeurBasse == 0.0)
                            return Resource1.voltmetre_a15;
                        return Resource1.voltmetre_r15;
                    }
                    if (_entree.ValeurHaute == 2.0)
                        return Resource1.voltmetre_r2;
                    if (_entree.ValeurHaute == 0.1)
                        return Resource1.voltmetre_r100m;
                    // The name test runs only after every upper-bound test has failed, so this
                    // sensor gets the RMS picture only when its upper bound is none of 6, 15, 2 or
                    // 0.1.
                    if (_entree.Capteur.NomCapteur == "Voltmètre RMS 10V")
                        return Resource1.voltmetre_rms10;
                    break;

                case BraveRen.BraveRenCapteur.E_TypeCapteur.Amperemetre:
                    if (_entree.ValeurHaute == 5.0)
                        return Resource1.amperemetre_r5;
                    if (_entree.ValeurHaute == 0.5)
                    {
                        if (_entree.ValeurBasse == 0.0)
                            return Resource1.amperemetre_a500m;
                        return Resource1.amperemetre_r500m;
                    }
                    if (_entree.ValeurHaute == 0.1)
                        return Resource1.amperemetre_r100m;
                    if (_entree.ValeurHaute == 0.02)
                        return Resource1.amperemetre_r20m;
                    // As with the voltmeter, the name is consulted only once the upper bounds 5,
                    // 0.5, 0.1 and 0.02 have all failed to match.
                    if (_entree.Capteur.NomCapteur == "Ampèremètre RMS 100mA")
                        return Resource1.amperemetre_rms100m;
                    break;

                case BraveRen.BraveRenCapteur.E_TypeCapteur.Sonometre:
                    return Resource1.sonometre;

                case BraveRen.BraveRenCapteur.E_TypeCapteur.Luxmetre:
                    return Resource1.luxmetre;

                case BraveRen.BraveRenCapteur.E_TypeCapteur.PHmetre:
                    return Resource1.pH;

                case BraveRen.BraveRenCapteur.E_TypeCapteur.Signal:
                    return Resource1.micro;
                case BraveRen.BraveRenCapteur.E_TypeCapteur.Thermometre:
                    // Each upper bound maps to one picture, for example 373.0 to thermometre_a100.
                    // Any other bound, including one that differs only by rounding, falls through
                    // to the base picture.
                    if (_entree.ValeurHaute == 373.0)
                        return Resource1.thermometre_a100;
                    if (_entree.ValeurHaute == 383.0)
                        return Resource1.thermometre_a110;
                    if (_entree.ValeurHaute == 403.0)
                        return Resource1.thermometre_a130;
                    if (_entree.ValeurHaute == 1523.0)
                        return Resource1.thermometre_a1250;
                    if (_entree.ValeurHaute == 323.0)
                        return Resource1.thermometre_a50;

                    break;

                case BraveRen.BraveRenCapteur.E_TypeCapteur.Manometre:

                    // The name is tested before the bounds, so a sensor with this name gets its
                    // picture whatever its upper bound.
                    if (_entree.Capteur.NomCapteur == "Pression 250hPa")
                        return Resource1.pression_a250;

                    if (_entree.ValeurHaute == 2000.0)
                        return Resource1.pression_r20;
                    if (_entree.ValeurHaute == 150000.0)
                        return Resource1.pression_a1500;
                    if (_entree.ValeurHaute == 100.0)
                        return Resource1.pression_r1;

                    break;
                // Cardio sensors are told apart by name alone; their bounds are not read.
                case BraveRen.BraveRenCapteur.E_TypeCapteur.Cardio:
                    {
                        if (_entree.Capteur.NomCapteur == "EMG")
                            return Resource1.EMG;

                        if (_entree.Capteur.NomCapteur == "ECG")
                            return Resource1.ECG;

                        if (_entree.Capteur.NomCapteur == "Rythme cardiaque" ||
                           _entree.Capteur.NomCapteur == "Ceinture rythme cardiaque")
                            return Resource1.rythmecardiaque;
                    }
                    break;
                // Chemical-type sensors are matched mostly by name, and a few names are split
                // further by upper bound. A Wattmètre whose upper bound is neither 150 nor 15
                // matches none of the later names either, so it reaches the base fallback.
                case BraveRen.BraveRenCapteur.E_TypeCapteur.Chimique:
                    {
                        if (_entree.Capteur.NomCapteur == "Ethanol" ||
                            _entree.Capteur.NomCapteur == "Ethanol 1000ppm")
                            return Resource1.ethanol;

                        if (_entree.Capteur.NomCapteur == "Oxymètre")
                            return Resource1.oxymetre;

                        if (_entree.Capteur.NomCapteur == "CO2")
                            return Resource1.CO2;

                        if (_entree.Capteur.NomCapteur == "Conductimetre")
                            return Resource1.conductimetre;

                        if (_entree.Capteur.NomCapteur == "Wattmètre")
                        {
                            if (_entree.ValeurHaute == 150.0)
                                return Resource1.wattmetre150;
                            if (_entree.ValeurHaute == 15.0)
                                return Resource1.wattmetre15;
                        }

                        if (_entree.Capteur.NomCapteur == "Teslamètre")
                        {
                            // The bound is compared with the product as evaluated in double
                            // arithmetic, so the stored upper bound must equal that product
                            // exactly to select this picture.
                            if (_entree.ValeurHaute == 40 * 0.001)
                                return Resource1.teslametre40;
                            if (_entree.ValeurHaute == 4.0 * 0.001)
                                return Resource1.teslametre4;
                        }

                        if(_entree.Capteur.NomCapteur == "Opacite")
                            return Resource1.opacite;

                        if (_entree.Capteur.NomCapteur == "Flux calorifique")
                            return Resource1.flux_calo;

                        if (_entree.Capteur.NomCapteur == "Capsule angulaire")
                            return Resource1.angulaire;

                        if (_entree.Capteur.NomCapteur == "Fourchette double")
                            return Resource1.fourchette;

                        // Force sensors use 20.0 or 2.0 as the upper bound; any other value falls
                        // through to the base picture.
                        if (_entree.Capteur.NomCapteur == "Force")
                        {
                            if (_entree.ValeurHaute == 20.0)
                                return Resource1.force20;

                            if (_entree.ValeurHaute == 2.0)
                                return Resource1.force2;
                        }
                    }
                    break;

                case BraveRen.BraveRenCapteur.E_TypeCapteur.Hygrometre:
                    return Resource1.hygrometrie;

                case BraveRen.BraveRenCapteur.E_TypeCapteur.Front:
                    return Resource1.front;

                case BraveRen.BraveRenCapteur.E_TypeCapteur.Radar:
                    return Resource1.radar;


                }

            // Reached when no case returned, including sensor types not listed in the switch.
            return base.GetImageCapteur(_entree);
        }

        /// <summary>
        /// Unlike GetImageCapteur, only the sensor name is used: the input type and bounds do not
        /// matter. Several names share one picture, for example all five temperature names give
        /// thermometreCible.
        /// </summary>
        public override Image GetImageCible(BraveRen.WOEntreeCapteur _entree)
        {
            // The string switch matches exact, case-sensitive names, accents included;
            // "Conductimetre" here has no accent, and a name spelled differently falls to the base
            // picture.
            switch (_entree.Capteur.NomCapteur)
            {
                case "Température 100°C":
                case "Température 110°C":
                case "Température 130°C":
                case "Température 1250°C":
                case "Température 50°C":
                    return Resource1.thermometreCible;
                
                case "Voltmètre 2V":
                case "Voltmètre 6V":
                case "Voltmètre 25V":
                case "Voltmètre 15V":
                case "Voltmètre +/- 15V":
                case "Voltmètre 100 mV":
                case "Voltmètre RMS 10V":
                    return Resource1.voltmetreCible;

                case "Pression +/- 20hPa":
                case "Pression 1500hPa":
                case "Pression 250hPa":
                    return Resource1.pressionCible;

                case "Volume sonore":
                    return Resource1.sonometreCible;

                case "Ampèremètre 5A":
                case "Ampèremètre 20mA":
                case "Ampèremètre 100mA":
                case "Ampèremètre 500mA":
                case "Ampèremètre RMS 100mA":
                case "Ampèremètre 250mA":
                case "Ampèremètre 1000mA":
                    return Resource1.amperemetreCible;

                case "Eclairement lumineux":
                    return Resource1.luxmetreCible;

                case "Wattmètre":
                    return Resource1.wattmetrecible;

                case "EMG":
                case "ECG":
                case "Ceinture rythme cardiaque":
                case "Rythme cardiaque":
                    // The four heart and muscle signal names all share the generic signal target
                    // picture.
                    return Resource1.signalCible;

                case "Oxymètre":
                    return Resource1.oxymetreCible;

                case "Conductimetre":
                    return Resource1.conductimetre_cible;

                case "CO2":
                    return Resource1.CO2Cible;  
                    
                case "Ethanol":
                case "Ethanol 1000ppm":
                return Resource1.ethanolCible;

                case "PH":
                return Resource1.pHCible;

                case "Front":
                    return Resource1.frontCible;

                case "Micro son":
                // The sound microphone also uses the same signal target picture as the heart and
                // muscle sensors.
                return Resource1.signalCible;

                case "Hygrométrie":
                return Resource1.hygro_cible;

                case "Teslamètre":
                return Resource1.teslametrecible;

                // Returns the same opacite picture that GetImageCapteur uses for this sensor,
                // rather than a separate target picture.
                case "Opacite":
                return Resource1.opacite;

                case "Flux calorifique":
                return Resource1.fluxcalocible;

                case "Capsule angulaire":
                return Resource1.angulairecible;

                case "Radar":
                    return Resource1.radarcible;

                case "Fourchette double":
                    return Resource1.fourchettecible;

                case "Force":
                    return Resource1.forcecible;
            }
            // Any name not listed above gets the base class's target picture.
            return base.GetImageCible(_entree);
        }

        /// <summary>
        /// Passes straight through to the base class, so double-input sensors are built exactly as
        /// the base does.
        /// </summary>
        protected override POCapteurDoubleEntreeControl CreerCapteurDoubleEntree(BraveRen.BraveRenCapteur _capteur)
        {
            return base.CreerCapteurDoubleEntree(_capteur);
        }

        protected override POCapteurControl CreerCapteur(BraveRen.BraveRenCapteur _capteur)
        {
            // Both oxymeter capsule classes share one control. The flag passed to it is true only
            // for the M11B314 variant, which lets the control tell the two apart.
            if (_capteur is WOCapsuleOxymetre || _capteur is WOCapsuleOxymetreM11B314)
            {
                return new POCapteurOxymetre(this, _capteur is WOCapsuleOxymetreM11B314);
            }

            // Checked after the oxymeter test; only these two capsule families get dedicated
            // controls here.
            if(_capteur is WOCapsuleFourchetteDouble)
            {
                return new POCapteurFourchetteControl(this);
            }
            
            // Every other capsule gets whatever control the base class builds.
            return base.CreerCapteur(_capteur);
        }

        /// <summary>
        /// Returns a new, not yet shown, device-specific time-acquisition dialog built around the
        /// given parameters, in place of the base dialog; showing it is left to the caller.
        /// </summary>
        public override PODlgParametresTemps ObtientBoiteParametresAcquisitionTemporelle(POTempsParametres _param)
        {
            return new PODlgParametresTempsZenlavex(_param);
        }
    }
}
