/*
 * Holds acquisition parameters unpacked from a 56-byte block by AffecteDonnees. The field comments
 * give each field's byte offset in that block. Single bytes and four-byte arrays are copied
 * straight across. The two 16-bit little-endian words at offsets 12 and 14 keep only their top 10
 * bits.
 */
using System;

namespace WODynamiqueCOMBrareniaPortable
{
    class WOParametresAcquisition
    {
        public byte m_Jour = 0;                         //+0
        public byte m_Mois = 0;                         //+1
        public byte m_Heure = 0;                        //+2
        public byte m_Minute = 0;                       //+3
        public byte[] m_Voies = new byte[4];            //+4 Bit Pour Voie 0 et 1 Actives, Bit4 thermometre Active,  
                                                        //Bit 5 Cation Active, Bit (Voie == S_DBIT6 et Type Voie>= V_SOLUTE)
                                                        //Code Mineur, miljeu Majeur, Fort Inconnue
                                                        //+8
        public byte m_EtatSorties = 0;                  //+8
        public byte m_Configuration = 0;                //+9 Fréquence Reconnaissance Electrode References
        public byte m_IndicePeriodeEchantillonage = 0;   //+10
        public byte m_NumeroTP = 0;                     //+11
        public int m_IndicePremiereValeur = 0;          //+12 /64  Pointeur Memoire Premiere Valeur
        public int m_NombreValeur = 0;                  //+14 /64  Pointeur Memoire Nombre de valeurs stockées
        public byte[] m_GammePrises = new byte[4];      //+16
        public byte[] m_ReconnaissancePrises = new byte[4]; //+20
        //RESERVE           //+24 --> +30
        public int[] m_PHMax = new int[8];              //+32
        public int[] m_PHMin = new int[8];              //+48
        //RESERVE           //+56 --> +63

        public void AffecteDonnees(byte[] _donnees)
        {
            // Any other length throws before any field is written, so a wrong-sized block never
            // leaves the object half updated.
            if (_donnees.Length != 56)
            {
                throw new ArgumentException("Le nombre d'octets passé en argument est incorrect dans la fonction AffecteDonnees");
            }

            m_Jour = _donnees[0];
            m_Mois = _donnees[1];
            m_Heure = _donnees[2];
            m_Minute = _donnees[3];
            for (int i = 0; i < 4; i++)
            {
                m_Voies[i] = _donnees[4 + i];
            }
            m_EtatSorties = _donnees[8];
            m_Configuration = _donnees[9];
            m_IndicePeriodeEchantillonage = _donnees[10];
            m_NumeroTP = _donnees[11];
            // Low byte first, then shifted right by 6: bytes 0x40 at 12 and 0x01 at 13 give 0x0140
            // = 320, and 320 >> 6 = 5. The largest possible result is 0xFFFF >> 6 = 1023.
            m_IndicePremiereValeur = ((_donnees[13] << 8) | _donnees[12]) >> 6; //Sur 10 bits
            // Decoded the same way as the first-value index, so it also ranges from 0 to 1023.
            m_NombreValeur = ((_donnees[15] << 8) | _donnees[14]) >> 6; //Sur 10 bits
            for (int i = 0; i < 4; i++)
            {
                m_GammePrises[i] = _donnees[16 + i];
            }
            // After offset 23 nothing more is read, so bytes 24 to 55 are ignored and m_PHMax and
            // m_PHMin keep whatever values they already had.
            for (int i = 0; i < 4; i++)
            {
                m_ReconnaissancePrises[i] = _donnees[20 + i];
            }
        }
    }
}
