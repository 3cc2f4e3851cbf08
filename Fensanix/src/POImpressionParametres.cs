/*
 * Holds a document's print settings: which content to print (graph, data, current tab only),
 * orientation, paper size, four margins, curves per page and page numbering. It also holds
 * page-tracking counters used while printing. The persistent settings travel through
 * ISerializable: GetObjectData writes them under named keys, and the serialization constructor
 * reads the same keys back, so both must change together. The three NonSerialized counters are not
 * stored and come back at their initial value of 1. Clone builds a new instance field by field.
 */
namespace Fensanix
{
    using DaltaTec;
    using System;
    using System.Drawing.Printing;
    using System.Runtime.Serialization;

    [Serializable]
    public class POImpressionParametres : POVersionClasse, ICloneable
    {
        private bool m_ImpressionGraphique;
        private bool m_ImpressionDonnees;
        /// <summary>
        /// Stored under the key ImpressionCourbesSeparees. Saved data depends on the keys, not on
        /// the field names.
        /// </summary>
        private bool m_ImpressionOngletCourant = true;
        private bool m_Paysage = true;
        /// <summary>
        /// Defaults to A4, 210 x 297 mm, given in tenths of a millimeter and converted to display
        /// units (hundredths of an inch), about 827 x 1169.
        /// </summary>
        private PaperSize m_TaillePapier = new PaperSize("A4", PrinterUnitConvert.Convert(2100, PrinterUnit.TenthsOfAMillimeter, PrinterUnit.Display), PrinterUnitConvert.Convert(2970, PrinterUnit.TenthsOfAMillimeter, PrinterUnit.Display));
        /// <summary>
        /// Each default margin is 20 mm, about 79 hundredths of an inch. Margins are kept in those
        /// display units.
        /// </summary>
        private int m_MargeGauche = PrinterUnitConvert.Convert(200, PrinterUnit.TenthsOfAMillimeter, PrinterUnit.Display);
        private int m_MargeDroite = PrinterUnitConvert.Convert(200, PrinterUnit.TenthsOfAMillimeter, PrinterUnit.Display);
        private int m_MargeHaute = PrinterUnitConvert.Convert(200, PrinterUnit.TenthsOfAMillimeter, PrinterUnit.Display);
        private int m_MargeBas = PrinterUnitConvert.Convert(200, PrinterUnit.TenthsOfAMillimeter, PrinterUnit.Display);
        private int m_NombreCourbesParPage = 1;
        private bool m_NumerotationPage;
        /// <summary>
        /// Not saved. Field initializers run in every constructor, including the deserialization
        /// one, so this field and the two counters below restart at 1 after loading.
        /// </summary>
        [NonSerialized]
        private int m_NumGraphPanel = 1;
        [NonSerialized]
        private int m_NbPagesAImprimer = 1;
        [NonSerialized]
        private int m_NumeroPageEnCours = 1;

        public POImpressionParametres()
        {
        }

        public POImpressionParametres(SerializationInfo _info, StreamingContext _context) : base(_info, _context)
        {
            // Both keys are written from the same field, so they hold the same value; the second
            // read is the one kept.
            this.m_Paysage = _info.GetBoolean("DonneesPaysage");
            this.m_Paysage = _info.GetBoolean("GraphiquePaysage");
            this.m_ImpressionOngletCourant = _info.GetBoolean("ImpressionCourbesSeparees");
            this.m_ImpressionDonnees = _info.GetBoolean("ImpressionDonnees");
            this.m_ImpressionGraphique = _info.GetBoolean("ImpressionGraphique");
            this.m_MargeBas = _info.GetInt32("MargeBas");
            this.m_MargeDroite = _info.GetInt32("MargeDroite");
            this.m_MargeGauche = _info.GetInt32("MargeGauche");
            this.m_MargeHaute = _info.GetInt32("MargeHaute");
            // GetBoolean, GetInt32 and GetValue throw when a key is absent, so data lacking any of
            // these keys cannot be loaded by this constructor.
            this.m_NombreCourbesParPage = _info.GetInt32("NombreCourbesParPage");
            this.m_NumerotationPage = _info.GetBoolean("NumerotationPage");
            // GetValue returns object, and the cast restores the PaperSize that was written with
            // an explicit PaperSize type.
            this.m_TaillePapier = (PaperSize) _info.GetValue("TaillePapier", typeof(PaperSize));
        }

        public object Clone()
        {
            // The object initializer runs after the parameterless constructor, so any field not
            // listed keeps its initial value. PaperSize is a reference type, so the copy shares
            // the same object: changing its size through one instance shows in the other, while
            // assigning a new PaperSize does not.
            return new POImpressionParametres { m_Paysage = this.m_Paysage, m_ImpressionOngletCourant = this.m_ImpressionOngletCourant, m_ImpressionDonnees = this.m_ImpressionDonnees, m_ImpressionGraphique = this.m_ImpressionGraphique, m_MargeBas = this.m_MargeBas, m_MargeDroite = this.m_MargeDroite, m_MargeGauche = this.m_MargeGauche, m_MargeHaute = this.m_MargeHaute, m_NombreCourbesParPage = this.m_NombreCourbesParPage, m_NumeroPageEnCours = this.m_NumeroPageEnCours, m_NumerotationPage = this.m_NumerotationPage, m_NumGraphPanel = this.m_NumGraphPanel, m_TaillePapier = this.m_TaillePapier };
        }

        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            // Base data is written first, matching the base constructor call in the
            // deserialization constructor.
            base.GetObjectData(_info, _context);
            _info.AddValue("DonneesPaysage", this.m_Paysage);
            _info.AddValue("GraphiquePaysage", this.m_Paysage);
            _info.AddValue("ImpressionCourbesSeparees", this.m_ImpressionOngletCourant);
            _info.AddValue("ImpressionDonnees", this.m_ImpressionDonnees);
            _info.AddValue("ImpressionGraphique", this.m_ImpressionGraphique);
            _info.AddValue("MargeBas", this.m_MargeBas);
            _info.AddValue("MargeDroite", this.m_MargeDroite);
            _info.AddValue("MargeGauche", this.m_MargeGauche);
            _info.AddValue("MargeHaute", this.m_MargeHaute);
            _info.AddValue("NombreCourbesParPage", this.m_NombreCourbesParPage);
            _info.AddValue("NumerotationPage", this.m_NumerotationPage);
            // The explicit type lets the reader cast the value back to PaperSize.
            _info.AddValue("TaillePapier", this.m_TaillePapier, typeof(PaperSize));
        }

        public bool ImpressionOngletCourant
        {
            get => 
                this.m_ImpressionOngletCourant;
            set
            {
                this.m_ImpressionOngletCourant = value;
            }
        }

        public bool ImpressionGraphique
        {
            get => 
                this.m_ImpressionGraphique;
            set
            {
                this.m_ImpressionGraphique = value;
            }
        }

        public bool ImpressionDonnees
        {
            get => 
                this.m_ImpressionDonnees;
            set
            {
                this.m_ImpressionDonnees = value;
            }
        }

        public bool Paysage
        {
            get => 
                this.m_Paysage;
            set
            {
                this.m_Paysage = value;
            }
        }

        public PaperSize TaillePapier
        {
            get => 
                this.m_TaillePapier;
            set
            {
                this.m_TaillePapier = value;
            }
        }

        /// <summary>
        /// No range check is made, so negative values are stored as given. Values are taken in
        /// display units, like the defaults.
        /// </summary>
        public int MargeGauche
        {
            get => 
                this.m_MargeGauche;
            set
            {
                this.m_MargeGauche = value;
            }
        }

        public int MargeDroite
        {
            get => 
                this.m_MargeDroite;
            set
            {
                this.m_MargeDroite = value;
            }
        }

        public int MargeHaute
        {
            get => 
                this.m_MargeHaute;
            set
            {
                this.m_MargeHaute = value;
            }
        }

        public int MargeBas
        {
            get => 
                this.m_MargeBas;
            set
            {
                this.m_MargeBas = value;
            }
        }

        /// <summary>
        /// No range check is made, so zero or negative counts are stored as given.
        /// </summary>
        public int NombreCourbesParPage
        {
            get => 
                this.m_NombreCourbesParPage;
            set
            {
                this.m_NombreCourbesParPage = value;
            }
        }

        /// <summary>
        /// This and the next two properties expose unsaved runtime state; see the NonSerialized
        /// fields.
        /// </summary>
        public int NumGraphPanel
        {
            get => 
                this.m_NumGraphPanel;
            set
            {
                this.m_NumGraphPanel = value;
            }
        }

        public int NbPagesAImprimer
        {
            get => 
                this.m_NbPagesAImprimer;
            set
            {
                this.m_NbPagesAImprimer = value;
            }
        }

        public int NumeroPageEnCours
        {
            get => 
                this.m_NumeroPageEnCours;
            set
            {
                this.m_NumeroPageEnCours = value;
            }
        }

        public bool NumerotationPage
        {
            get => 
                this.m_NumerotationPage;
            set
            {
                this.m_NumerotationPage = value;
            }
        }
    }
}
