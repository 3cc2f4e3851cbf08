using System;
using System.Drawing;
using System.Windows.Forms;
using POIHMBaseAppareil;
using POIHMZenlavex.Dialogs;
using POParametres;
using DaltaTec;
using BraveRen;
using WOCapsules;

namespace POIHMZenlavex
{
	/// <summary>
	/// Classe permettant de piloter un capteur fourchette 
	/// </summary>
	public class POCapteurFourchetteControl : POCapteurControl
	{
		/// <summary>
		/// Constructeur POCapteurFourchetteControl
		/// </summary>
		/// <param name="_appareil">Appareil a connecter pour le capteur</param>
		public POCapteurFourchetteControl(POAppareilControl _appareil): base(_appareil)
		{

		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.BackgroundImageLayout = ImageLayout.Center;
			this.DoubleBuffered = true;
			this.Name = "POCapteurFourchetteControl";
			this.Size = new System.Drawing.Size(60,84);
			this.ResumeLayout(false);
			this.PerformLayout();
		}


		/// <summary>
		/// Fonction affectant un capteur capsule a ce control 
		/// </summary>
		/// <param name="_capteur">Capteur capsule avec la base a connecter</param>
		public override void SetCapteur(BraveRenCapteur _capteur)
		{
			// Test si la capsule correspondand a la base
			if(!(_capteur is WOCapsuleFourchetteDouble))
				throw new ArgumentException();
			// The dialog opens before the base call, so configuration happens before the control
			// is bound to the sensor; Entrees[0] is assumed to be the slot input of the
			// two-channel capsule.
			POConfigurationFourchette ConfigFourchette = new POConfigurationFourchette((_capteur.Entrees[0] as WOEntreeFourchette) );
			// ShowDialog blocks until the user closes the configuration window; its result is
			// ignored, so the sensor is attached whether the dialog is confirmed or cancelled.
			ConfigFourchette.ShowDialog();   
			base.SetCapteur(_capteur);
		}
		/// <summary>
		/// Fonction modifiant l'entree active du capteur
		/// </summary>
		/// <param name="_entree">Entree active du capteur</param>
		protected override void SetEntreeActive(WOEntreeCapteur _entree)
		{
			base.SetEntreeActive(_entree);
			// The hiding runs after the base call, overriding whatever display the base sets up
			// for the active input.
			m_TextBoxValueCapteur.Hide();
			m_ProgressBar.Hide();		
		}
		/// <summary>
		/// Fonction appelle lors du clic sur le menu etalonner
		/// </summary>
		/// <param name="_sender">Objet qui a traiter l'evenement</param>
		/// <param name="_e">Parametre de l'evenement</param>
		protected override void EventTSMEtalonnerClick(object _sender, EventArgs _e)
		{
			if(m_EntreeActive.TypeEntree == WOEntreeCapteur.E_TypeEntree.Front)
			{
				// Recalibration always edits the first input of the sensor, not necessarily the
				// active one.
				POConfigurationFourchette ConfigFourchette = new POConfigurationFourchette((m_Capteur.Entrees[0] as WOEntreeFourchette) );
				ConfigFourchette.ShowDialog(); 
			}
		}
		
		/// <summary>
		/// Fonction appelle lors du clic sur le menu calerzero
		/// </summary>
		/// <param name="_sender">Objet qui a traiter l'evenement</param>
		/// <param name="_e">Parametre de l'evenement</param>
		protected override void EventTSMCalerZeroClick(object _sender, EventArgs _e)
		{
			// Menu reset and button click do the same thing: the measured distance goes back to
			// zero only for a slot input.
			if(m_EntreeActive.TypeEntree == WOEntreeCapteur.E_TypeEntree.Front)
			{
				(m_EntreeActive as WOEntreeFourchette).RAZDistance();
			}
		}

		/// <summary>
		/// Fonction appelle lors du clic sur le bouton capteur
		/// </summary>
		/// <param name="_sender">Objet qui a traiter l'evenement</param>
		/// <param name="_e">Parametre de levenement</param>
		protected override void EventBtnCapteurClick(object _sender, EventArgs _e)
		{
			if(m_EntreeActive.TypeEntree == WOEntreeCapteur.E_TypeEntree.Front)
			{
				(m_EntreeActive as WOEntreeFourchette).RAZDistance();
			}
		}

	}
}
