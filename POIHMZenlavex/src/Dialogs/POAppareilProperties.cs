/*
 * Shows a fixed dialog with a device's name, maker, image and ROM version, read when the form
 * loads, plus a link that opens a web page. Set Appareil before showing the form, or the labels
 * keep their designer text.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace POIHMZenlavex.Dialogs
{
    public partial class POAppareilProperties : Form
    {
        private POAppareilZenlavex m_Appareil;
        public POAppareilZenlavex Appareil { get { return m_Appareil; } set { m_Appareil = value; } }

        public POAppareilProperties()
        {
            this.InitializeComponent();
        }

        private void POAppareilProperties_Load(object _sender, EventArgs _e)
        {
            // Starts empty so the version label still gets a value when no device is set.
            string szVersion = "";
            if (m_Appareil != null)
            {
                m_Appareil.Appareil.ConfigurationAppareil.GetValeur("Station_version", ref szVersion);
                m_LblConstructeur.Text = m_Appareil.Appareil.ConstructeurAppareil;
                m_LblAppareil.Text = m_Appareil.Appareil.NomAppareil;
                m_PBImageZenlavex.Image = m_Appareil.GetImageAppareil();
            }

            // Makes the whole link text clickable and stores the target address, which the click
            // handler reads back.
            m_LinkZenlavex.Links[0] = new LinkLabel.Link(0, m_LinkZenlavex.Text.Length, "http://www.telrivo.example/ressources-numeriques-exao");

            m_LblVersion.Text = "Version de la ROM : " + szVersion;
        }


        private void EventLinkZenlavexMouseClick(object _sender, EventArgs _e)
        {
            // Opens the address that the load handler stored in the first link.
            Process.Start(m_LinkZenlavex.Links[0].LinkData as string);
        }
    }
}
