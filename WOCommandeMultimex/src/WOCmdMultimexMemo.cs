namespace WOCommandeMultimex
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    using BraveRen;
    using WOCapsules;

    /// <summary>Implémente la commande ZMEMO du Multimex;
    /// Cette commande permet de récupérer les données enregistrées dans la mémoire</summary>
    public class WOCmdMultimexMemo : WOCommandeEtRetour
    {

        #region PUBLIC PROPERTIES

        /// <summary>Indique si des données sont disponibles</summary>
        public bool DonneesDisponibles
        {
            get
            {
                return this.m_DonneesDisponibles;
            }
        }

        /// <summary>Donnees récupérées:
        /// Attention le contenu du tableau par une commande ZMEMO n'est pas libéré</summary>
        public List<WODonneesImport> Donnees
        {
            get
            {
                return this.m_Donnees;
            }
        }

        /// <summary>Indique des données corrompues ont été reçues</summary>
        public bool DonneesCorrompues
        {
            get
            {
                return this.m_DonneesCorrompues;
            }
            set
            {
                this.m_DonneesCorrompues = value;
            }
        }
        #endregion
                
        #region PUBLIC CONSTRUCTEURS

        /// <summary>Construit une commande ZMEMO
        /// </summary>                      
        /// <param name="_appareil"></param>       
        /// <param name="_IndexStation">Numéro de connexion sur la station</param>
        public WOCmdMultimexMemo(WOAppareil _appareil,byte _IndexStation) : base("ZMEMO", _appareil, 15000, 2, 0)
        {
            this.m_IndexStation = _IndexStation;            
            this.m_Donnees = new List<WODonneesImport>();
        }
        #endregion

        #region PROTECTED FONCTIONS :

        /// <summary>Effectue le traitement de la commande</summary>
        protected override void Traitement()
        {
            this.m_DonneesDisponibles = false;

            // The reply is read in stages. The first 2-byte reply gives the point count; after
            // that each 13-byte block describes one recorded point.
            if (this.ByteRetour.Length == 2)
            {
                // A little-endian count: bytes 3, 0 mean 3 points, so 3 * 13 + 2 = 41 bytes are
                // expected, or 43 for ECAPTOO.
                int prm_POINT = this.ByteRetour[0] + (this.ByteRetour[1] << 8);

                // Si pas de valeur enregistrée dans la mémoire
                if (prm_POINT == 0)
                {
                    // When memory is empty, ECAPTOO still sends a few more bytes than other
                    // devices, so the expected sizes differ.
                    if (this.m_Appareil.NomAppareil == "ECAPTOO")
                    {
                        this.m_NbByteRetourPrevu = 3;
                        this.m_NombreByteTraitement = 4;
                    }
                    else
                    {
                        this.m_NbByteRetourPrevu = 2;
                        this.m_NombreByteTraitement = 2;
                    }
                }
                // Sinon on récupère les TYPE CAP VALMAX et VALMIN
                else
                {
                    if (this.m_Appareil.NomAppareil == "ECAPTOO")
                    {
                        this.m_NbByteRetourPrevu = (prm_POINT * 13) + 4;
                    }
                    else
                    {
                        this.m_NbByteRetourPrevu = (prm_POINT * 13) + 2;
                    }
                    this.m_NombreByteTraitement = 13;
                }
                // The next reply is read in 13-byte blocks; this buffer size selects the other
                // branch on later calls.
                this.ByteRetour = new byte[13];
                return;
            }

            // Dans le cas ou le retour à la commande de lecture est de 13 bytes
            // Cela signifie que l'on a affaire à un capteur
            else if (this.ByteRetour.Length == 13)
            {
                // Bytes 0 and 1 of the block are the range and the identification number, as in
                // the ZRECO reply.
                BraveRenCapsule prm_Capsule = WOCmdMultimexReco.ReconnaitCapsule((BraveRenStation)this.m_Appareil, this.m_IndexStation, this.ByteRetour[0], this.ByteRetour[1]);

                if (prm_Capsule == null)
                {
                    // An unrecognised block stops the transfer: all counters are reset to 0 and
                    // the data is flagged as corrupt.
                    this.m_DonneesCorrompues = true;
                    this.m_NbByteRetourEffectif = this.m_NbByteRetourPrevu = this.m_NombreDonneesRecuperees = 0;
                    return;
                }
                
                this.m_NombreDonneesRecuperees++;

                this.m_DonneesDisponibles = true;
                WODonneesImport m_DonneeImport;

                // Consecutive points from the same sensor name share one series; a new series
                // starts when the sensor name changes. Byte 2 selects the input of the capsule.
                if (this.m_Donnees.Count > 0)
                {
                    m_DonneeImport = this.m_Donnees[this.m_Donnees.Count-1];
                    if (m_DonneeImport.Entree.Capteur.NomCapteur != prm_Capsule.NomCapteur)
                    {
                        m_DonneeImport = new WODonneesImport();
                        m_DonneeImport.Entree = prm_Capsule.Entrees[this.ByteRetour[2]];
                        m_DonneeImport.Grandeur = m_DonneeImport.Entree.Grandeur;
                        this.m_Donnees.Add(m_DonneeImport);
                    }
                }
                else
                {
                    m_DonneeImport = new WODonneesImport();
                    m_DonneeImport.Entree = prm_Capsule.Entrees[this.ByteRetour[2]];
                    m_DonneeImport.Grandeur = prm_Capsule.Entrees[this.ByteRetour[2]].Grandeur;
                    this.m_Donnees.Add(m_DonneeImport);                    
                }

                // On recupère d'abords des valeurs hexa
                int prm_gamme_Capteur_INT_Max = this.ByteRetour[3] + (this.ByteRetour[4] << 8);
                // 16-bit values above 2000 are read as negative in two's complement; 65535 becomes
                // -1.
                if (prm_gamme_Capteur_INT_Max > 2000) prm_gamme_Capteur_INT_Max = -(65536 - prm_gamme_Capteur_INT_Max);
                int prm_gamme_Capteur_HEXA_Max = this.ByteRetour[5] + (this.ByteRetour[6] << 8);
                // The fractional parts take the magnitude only, with no minus sign.
                if (prm_gamme_Capteur_HEXA_Max > 2000) prm_gamme_Capteur_HEXA_Max = 65536 - prm_gamme_Capteur_HEXA_Max;
                int prm_gamme_Capteur_INT_Min = this.ByteRetour[7] + (this.ByteRetour[8] << 8);
                if (prm_gamme_Capteur_INT_Min > 2000) prm_gamme_Capteur_INT_Min = -(65536 - prm_gamme_Capteur_INT_Min);
                int prm_gamme_Capteur_HEXA_Min = this.ByteRetour[9] + (this.ByteRetour[10] << 8);
                if (prm_gamme_Capteur_HEXA_Min > 2000) prm_gamme_Capteur_HEXA_Min = 65536 - prm_gamme_Capteur_HEXA_Min;
                                
                // Mettre à jour le nombre de valeurs
                int prm_nombreValeurs = (this.ByteRetour[11] + (this.ByteRetour[12] * 256)) / 64;

                // Calcul des gammes Capteur et résultat de la mesure
                double prm_rMax = Convert.ToDouble(prm_gamme_Capteur_INT_Max.ToString(CultureInfo.InvariantCulture) + '.' + prm_gamme_Capteur_HEXA_Max.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                double prm_rMin = Convert.ToDouble(prm_gamme_Capteur_INT_Min.ToString(CultureInfo.InvariantCulture) + '.' + prm_gamme_Capteur_HEXA_Min.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                // Linear scale: a reading of 1023 gives rMax and 0 gives rMin. For example, with a
                // range of -10 to 10, a reading of 512 gives about 0.01.
                double prm_Reelle = ((prm_rMax - prm_rMin) * prm_nombreValeurs / 1023) + prm_rMin;
                m_DonneeImport.Valeurs.Add(prm_Reelle);
            }
        }

        #endregion
        
        private bool m_DonneesDisponibles;

        private int m_NombreDonneesRecuperees;

        /// <summary>Index de la connexion sur la station</summary>
        private byte m_IndexStation;

        #region PRIVATE FIELDS

        private List<WODonneesImport> m_Donnees;

        private bool m_DonneesCorrompues;
        #endregion
    }
}
