/*
 * Event data that carries one POBaseOutils tool reference. The constructor sets it and the Outil
 * property can replace it later; a null argument is stored as given, with no check.
 */
using System;

namespace Fensanix.AfficheGraphe.OutilsGraphe
{
	/// <summary>
	/// Summary description for POEventListeOutilArgs.
	/// </summary>
	public class POEventListeOutilArgs : EventArgs
	{
        #region Variables Private
        private POBaseOutils m_Outil;
        #endregion

        #region Prietes
        public POBaseOutils Outil
        {
            get { return m_Outil; }
            set { m_Outil = value; }
        }
        #endregion

        #region Constructeur
		public POEventListeOutilArgs(POBaseOutils _outil)
		{
            m_Outil = _outil;
        }
        #endregion

    }
}
