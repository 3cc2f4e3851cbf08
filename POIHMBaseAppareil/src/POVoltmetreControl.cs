using System;
using System.Windows.Forms;
using BraveRen;
using POIHMBaseAppareil.Dialog;

namespace POIHMBaseAppareil
{
    /// <summary>
    /// Changement de grandeur d'une entrée modifiable, proposé par les contrôles de voltmètre
    /// </summary>
    public partial class POCapteurControl
    {
        /// <summary>
        /// Ajoute "Changer de grandeur..." aux menus d'une entrée modifiable
        /// </summary>
        /// <param name="_entree">Entrée du capteur</param>
        protected void AjouteMenuChangeGrandeur(WOEntreeCapteur _entree)
        {
            if (!(_entree is WOEntreeCapteurModifiable))
                return;
            m_DicoItemsMenuEntrees[_entree.NomEntree].Add(new POTSMenuItemEntreeCapteur("Changer de grandeur...", _entree, new EventHandler(EventTSMChangeGrandeurClick)));
            m_DicoItemsMenuContext[_entree.NomEntree].Add(new POTSMenuItemEntreeCapteur("Changer de grandeur...", _entree, new EventHandler(EventTSMChangeGrandeurClick)));
        }

        private void EventTSMChangeGrandeurClick(object _sender, EventArgs _e)
        {
            WOEntreeCapteurModifiable t_entree = ((POTSMenuItemEntreeCapteur)_sender).Entree as WOEntreeCapteurModifiable;
            PODlgChangeGrandeur t_dlg = new PODlgChangeGrandeur(t_entree);
            if (t_dlg.ShowDialog(this) != DialogResult.OK)
                return;
            ChangeGrandeur(t_entree, t_dlg.Grandeur, t_dlg.ValeurBasse, t_dlg.ValeurHaute, t_dlg.TensionBasse, t_dlg.TensionHaute);
        }

        /// <summary>
        /// Donne à l'entrée une autre grandeur : [_tensionBasse, _tensionHaute] (V) devient
        /// [_valeurBasse, _valeurHaute] (unité fondamentale de la grandeur). Les paramètres de
        /// l'entrée suivent, et le contrôle de l'appareil signale le changement (les séries de
        /// l'entrée sont alors supprimées par la fenêtre principale).
        /// </summary>
        public void ChangeGrandeur(WOEntreeCapteurModifiable _entree, BraveRenGrandeur _grandeur, double _valeurBasse, double _valeurHaute, double _tensionBasse, double _tensionHaute)
        {
            BraveRenGrandeur t_ancienneGrandeur = _entree.Grandeur;
            _entree.ChangeGrandeur(_grandeur, _valeurBasse, _valeurHaute, _tensionBasse, _tensionHaute);
            ChangeEntreeUnite(_entree, t_ancienneGrandeur, _entree.Grandeur);
            if (_entree == m_EntreeActive)
                m_ToolTipBtnElement.SetToolTip(m_BtnElement, GetMessageToolTipCapteur(_entree));
            m_AppareilControl.OnChangeUniteEntree(new POEventChangeGrandeurArgs(_entree));
        }
    }

    /// <summary>
    /// Contrôle d'un voltmètre à une entrée, dont l'entrée peut prendre une autre grandeur
    /// </summary>
    public class POVoltmetreControlSimple : POCapteurControl
    {
        public POVoltmetreControlSimple(POAppareilControl _appareil)
            : base(_appareil)
        {
        }

        protected override void SetEntreeMenuItems(WOEntreeCapteur _entree)
        {
            base.SetEntreeMenuItems(_entree);
            AjouteMenuChangeGrandeur(_entree);
        }
    }

    /// <summary>
    /// Contrôle d'un voltmètre à deux entrées, dont les entrées peuvent prendre une autre grandeur
    /// </summary>
    public class POVoltmetreControlDouble : POCapteurDoubleEntreeControl
    {
        public POVoltmetreControlDouble(POAppareilControl _appareil)
            : base(_appareil)
        {
        }

        protected override void SetEntreeMenuItems(WOEntreeCapteur _entree)
        {
            base.SetEntreeMenuItems(_entree);
            AjouteMenuChangeGrandeur(_entree);
        }
    }
}
