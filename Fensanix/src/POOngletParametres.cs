/*
 * Holds the layout settings of one tab: two panels, up to three splitters with their position
 * ratios, up to four displayed graphs and a layout code. Custom serialization writes the base
 * class data, then only the layout code, the splitter count and that many ratios. The
 * deserializing constructor reads them back under the same key names. Panels, splitters and graphs
 * are never serialized and come back empty.
 */
using System;
using DaltaTec;
using POParametres;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace Fensanix
{
    [Serializable]
    public class POOngletParametres : POParametres.POBaseParametres
    {

        private Panel m_Panel1;
        private Panel m_Panel2;
        private Splitter[] m_Splitters;
        private int m_NbSplitters;
        /// <summary>
        /// Only the first NbSplitters entries are saved and restored; any later slots stay at zero
        /// after deserialization.
        /// </summary>
        private double[] m_SplittersRatios;
        private int m_NbGraphesAffiche;
        private POGrapheAffiche[] m_GraphesAffiche;
        private int m_DispositionVuesOnglet;

        #region accesseurs

        public Panel Panel1
        {
            get { return m_Panel1; }
            set { m_Panel1 = value; }
        }

        public Panel Panel2
        {
            get { return m_Panel2; }
            set { m_Panel2 = value; }
        }

        public Splitter[] Splitters
        {
            get { return m_Splitters; }
            set { m_Splitters = value; }
        }

        public int NbSplitters
        {
            get { return m_NbSplitters; }
            set { m_NbSplitters = value; }
        }

        public double[] SplittersRatios
        {
            get { return m_SplittersRatios; }
            set { m_SplittersRatios = value; }
        }

        public int NbGraphesAffiche
        {
            get { return m_NbGraphesAffiche; }
            set { m_NbGraphesAffiche = value; }
        }

        public POGrapheAffiche[] GraphesAffiche
        {
            get { return m_GraphesAffiche; }
            set { m_GraphesAffiche = value; }
        }

        public int DispositionVuesOnglet
        {
            get { return m_DispositionVuesOnglet; }
            set { m_DispositionVuesOnglet = value; }
        }
        #endregion

        /// <summary>
        /// The sizes are fixed at three splitters and ratios and four graph slots. The slots start
        /// null and NbSplitters starts at zero, so no ratios are written until a caller sets the
        /// count.
        /// </summary>
        public POOngletParametres()
        {
            m_Panel1 = new Panel();
            m_Panel2 = new Panel();
            m_Splitters = new Splitter[3];
            m_SplittersRatios = new double[3];
            m_GraphesAffiche = new POGrapheAffiche[4];
        }

        /// <summary>
        /// Builds the same empty containers as the default constructor, so panels, splitters and
        /// graphs come back empty and NbGraphesAffiche stays zero.
        /// </summary>
        public POOngletParametres(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
            m_Panel1 = new Panel();
            m_Panel2 = new Panel();
            m_Splitters = new Splitter[3];
            m_SplittersRatios = new double[3];
            m_GraphesAffiche = new POGrapheAffiche[4];
            m_DispositionVuesOnglet = _info.GetInt32("DispositionVuesOnglet");

            // The stored count must be at most three, the length of the ratios array, or indexing
            // past it throws.
            m_NbSplitters = _info.GetInt32("NbSplitters");
            for (int i = 0; i < m_NbSplitters; i++)
            {
                m_SplittersRatios[i] = _info.GetDouble("SplittersRatios" + i.ToString());
            }
        }

        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            base.GetObjectData(_info, _context);

            _info.AddValue("DispositionVuesOnglet", m_DispositionVuesOnglet);

            _info.AddValue("NbSplitters", m_NbSplitters);
            // Ratios go under indexed keys: with NbSplitters at 2 the keys are SplittersRatios0
            // and SplittersRatios1. The deserializing constructor reads the same names, so the two
            // must change together.
            for (int i = 0; i < m_NbSplitters; i++)
            {
                _info.AddValue("SplittersRatios" + i.ToString(), m_SplittersRatios[i]);
            }
        }
    }
}
