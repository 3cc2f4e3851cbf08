using System;
using System.ComponentModel;



namespace Fensanix.Controles
{
    /// <summary>
    /// Controle spécialisé de DataGridView qui sait prendre en charge les
    /// évènements clavier générés dans le grid.
    /// </summary>
    public class PODataGrid : System.Windows.Forms.DataGridView
    {
        /// <summary>
        /// Evènement pour notifier si la touche "entrée" est pressée.
        /// </summary>
        public event EventHandler ToucheEntreePressee;

        /// <summary>
        /// Conteneur des composants.
        /// </summary>
        private System.ComponentModel.IContainer components;



        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public PODataGrid()
            : base()
        {
        }



        /// <summary>
        /// Prend en charge certains évènements claviers.
        /// </summary>
        /// <param name="_msg">Information sur le message Windows à traiter.</param>
        /// <param name="_keyData">Information sur la touche pressée.</param>
        /// <returns>Vrai si le message est traité, sinon false.</returns>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message _msg, System.Windows.Forms.Keys _keyData)
        {
            //si la touche entrée est pressée
            if (_keyData == System.Windows.Forms.Keys.Return)
            {
                //si l'evenement est appelé
                if (ToucheEntreePressee != null)
                {
                    //faire la même chose que la touche Echap dans la fenêtre principale
                    CancelEventArgs args = new CancelEventArgs();
                    // The grid's own validation runs first: a Validating handler that sets Cancel
                    // stops the event from being raised.
                    OnValidating(args);
                    if (!args.Cancel)
                    {
                        ToucheEntreePressee(this, new EventArgs());
                    }
                }
                // Enter is always consumed, even with no subscriber, so the grid never moves to
                // the next row on Enter.
                return true;
            }
            else
            {
                return base.ProcessCmdKey(ref _msg, _keyData);
            }
        }

        /// <summary>
        /// The cell being edited is committed when the focus goes to a control that causes
        /// validation, as the Windows grid does, and not on every leave as Mono's grid does: the
        /// buttons that cause no validation (end or cancel a manual acquisition) leave the row
        /// being typed unvalidated.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            if (IsCurrentCellInEditMode && !EndEdit(System.Windows.Forms.DataGridViewDataErrorContexts.LeaveControl))
                e.Cancel = true;
            base.OnValidating(e);
        }

        /// <summary>
        /// Makes the given cell current and runs the grid's validation as if focus were leaving it.
        /// </summary>
        public void ValiderCellule(int _rowIndex, int _columnIndex)
        {
            // Negative indexes are not checked here; they fail when Rows or Cells is indexed.
            if (_rowIndex >= RowCount ||
                _columnIndex >= ColumnCount)
                throw new ArgumentOutOfRangeException();

            CurrentCell = Rows[_rowIndex].Cells[_columnIndex];

            System.ComponentModel.CancelEventArgs arg = new CancelEventArgs();
            // The Cancel flag is not read back, so a failed validation is not reported to the
            // caller.
            OnValidating(arg);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
