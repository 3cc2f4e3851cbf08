/*
 * Holds a series whose values are computed rather than entered: each value of the abscissa series
 * is passed through the FonctionCalcul delegate and stored in this series' units. An optional
 * associated series is kept in step, so a Grandeur change on either side is copied to the other
 * and triggers a recompute. The m_AppelLocal flag stops that copy from bouncing back.
 * FonctionCalcul must be set before a non-null associated series is attached, since the
 * calculation throws without it.
 */
using System;
using DaltaTec;
using POParametres;
using System.Runtime.Serialization;
using BraveRen;


namespace PODonnees
{
    [Serializable]
    public class POSerieFensanixation : POSerie
    {
        public event EventHandler ValeursCalculees;
        private string m_VueAssociee = "";
        private POFensanixationParametres.E_TypeFensanixation m_TypeFensanixation;
        private POSerieFensanixation.Calcul m_FonctionCalcul;
        private POSerie m_SerieAssociee;

        /// <summary>
        /// True while one of the two Grandeur handlers runs, so the change it pushes to the other
        /// series does not come back into this one.
        /// </summary>
        private bool m_AppelLocal = false;
        private bool m_TypeSimulationModifie;

        public string VueAssociee
        {
            get 
            { 
                return m_VueAssociee;
            }

            set
            {
                m_VueAssociee = value;
            }
        }
        public POSerie SerieAssociee
        {
            get
            {
                return m_SerieAssociee;
            }
            set
            {
                if (value == m_SerieAssociee)
                {
                    return;
                }
                
                SetSerieAssociee(value);
            }
        }
        public POSerieFensanixation.Calcul FonctionCalcul
        {
            get
            {
                return m_FonctionCalcul;
            }

            set
            {
                m_FonctionCalcul = value;
            }
        }
        public POFensanixationParametres.E_TypeFensanixation TypeFensanixation
        {
            get
            {
                return m_TypeFensanixation ;
            }

            set
            {
                m_TypeFensanixation = value;
            }
        }
        public bool TypeSimulationModifie
        {
            get
            {
                return m_TypeSimulationModifie;
            }

            set
            {
                m_TypeSimulationModifie = value;
            }

        }

        /// <summary>
        /// Takes an abscissa value in the abscissa series' display units and returns a value in
        /// this series' Grandeur units, which is then converted to the fundamental unit for
        /// storage.
        /// </summary>
        public delegate double Calcul(double _x);
        //////////////////////////////////////////////////
        // Constructeur
        //////////////////////////////////////////////////
        public POSerieFensanixation(POFensanixationParametres _parametres)
            :base(_parametres.Nom, _parametres.Grandeur)
        {
            ValeurBasse = _parametres.ValeurBasse;
            ValeurHaute = _parametres.ValeurHaute;
            m_TypeFensanixation = _parametres.TypeFensanixation;
            m_VueAssociee = _parametres.VueAssociee;
            // Makes the associated series follow this series whenever this series' Grandeur
            // changes.
            GrandeurChange += this.EventGrandeurChange;
            
        }


        public POSerieFensanixation(SerializationInfo _info,  StreamingContext _context) 
            : base(_info, _context)
        {
            POFensanixationParametres param = (POFensanixationParametres)_info.GetValue(
                "Parametres",
                typeof(POFensanixationParametres));

            Parametres = param; 
            // GetObjectData writes only the parameters, so the handler is attached again here; the
            // associated series and the calculation function are not stored and must be set again
            // after loading.
            GrandeurChange += this.EventGrandeurChange;

        }

        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            base.GetObjectData(_info, _context);
            _info.AddValue("Parametres",
                Parametres,
                typeof(POFensanixationParametres));
        }

        public void SetSerieAssociee(POSerie _serie)
        {
            // Detaching the previous series first keeps it from still calling into this object.
            if (m_SerieAssociee != null)
            {
                m_SerieAssociee.GrandeurChange -= this.EventSerieAssocieeGrandeurChange;
            }

            m_SerieAssociee = _serie;

            if (_serie != null)
            {
                m_SerieAssociee.GrandeurChange += this.EventSerieAssocieeGrandeurChange;
                // Writes the field rather than the Grandeur property before recomputing; passing
                // null only detaches the old series and leaves the current values as they are.
                m_Grandeur = _serie.Grandeur;
                CalculeAPartirValeursAbscisses();
            }
        }

        private void EventGrandeurChange(object sender, WOEventGrandeurArgs e)
        {
            if (m_AppelLocal)
            {
                return;
            }

            if (m_SerieAssociee == null)
            {
                return;
            }

            m_AppelLocal = true;

            // Pushing the unit to the associated series raises its GrandeurChange, whose handler
            // here returns at once because the flag is set.
            m_SerieAssociee.Grandeur = m_Grandeur;
            CalculeAPartirValeursAbscisses();
            m_AppelLocal = false;
        }

        /// <summary>
        /// Met à jour les valeurs de la grandeur, fonction de la grandeur de la série associée
        /// </summary>
        private void EventSerieAssocieeGrandeurChange(object sender, WOEventGrandeurArgs e)
        {
            if (m_AppelLocal)
            {
                return;
            }
            m_AppelLocal = true;

            Grandeur = m_SerieAssociee.Grandeur;
            CalculeAPartirValeursAbscisses();
            m_AppelLocal = false;
        }

        public void CalculeAPartirValeursAbscisses()
        {
            // Throws even when there is no abscissa to compute from.
            if (m_FonctionCalcul == null)
            {
                throw new InvalidOperationException();
            }
            // With no abscissa values, the previous values stay and ValeursCalculees is not
            // raised.
            if ((m_SerieAbscisse == null) || (m_SerieAbscisse.Valeurs.Count == 0))
            {
                return;
            }

            m_Valeurs.Clear();

            for (int i = 0; i < m_SerieAbscisse.Valeurs.Count; i++)
            {
                // Each abscissa value is turned into its display units, passed through the
                // function, then converted to this series' fundamental unit; three abscissa
                // values, for example, give exactly three new values, replacing all old ones.
                m_Valeurs.Add(m_Grandeur.RetourneValeurFondamentale(
                    m_FonctionCalcul(m_SerieAbscisse.Grandeur.RetourneValeur(m_SerieAbscisse.Valeurs[i]))));
            }
            AjouteValeursBrutes(m_Valeurs);

            OnValeursCalculees();
        }
        private void OnValeursCalculees()
        {
            if (ValeursCalculees != null)
            {
                ValeursCalculees(this, new EventArgs());
            }
        }

        public override void AffecteParametres(POBoutonParametres _param)
        {
            // Base parameters are applied before the type check, so a wrong parameter type has
            // already changed them when the ArgumentException is thrown.
            base.AffecteParametres(_param);

            POFensanixationParametres modelParam = _param as POFensanixationParametres;
            if (modelParam == null)
            {
                throw new ArgumentException();
            }

            TypeFensanixation = modelParam.TypeFensanixation;
            VueAssociee = modelParam.VueAssociee;
        }


        public override POBoutonParametres RetourneParametres()
        {
            POFensanixationParametres param = new POFensanixationParametres();
            param.Grandeur = Grandeur;
            param.Nom = Nom;
            param.TypeFensanixation = m_TypeFensanixation;
            param.ValeurBasse = ValeurBasse;
            param.ValeurHaute = ValeurHaute;
            param.VueAssociee = VueAssociee;
            // The associated series is recorded only by its name, or as an empty string when there
            // is none.
            if (m_SerieAssociee != null)
            {
                param.NomSerieAssocciee = m_SerieAssociee.Nom;
            }
            else
            {
                param.NomSerieAssocciee = "";
            }
            return param;
        }

    }
}
