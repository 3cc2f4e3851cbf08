/*
 * Shows a modal form that copies a print-settings object into its controls, lets the user change
 * paper, margins, orientation and what to print, and writes the values back to that same object
 * only when OK is clicked. The constructor takes a snapshot of the printer's paper sizes. On Load,
 * their names fill the combo, and choosing a name resolves m_Paper and caps each margin box. The
 * four margin handlers share m_Paper and the m_Prec fields to roll back any edit whose pair of
 * margins no longer fits. Rétablir resets only the controls, and Annuler closes without writing
 * anything.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;

using Fensanix.Dialogues;

namespace Fensanix.Dialogues
{
    /// <summary>
    /// Page-setup dialog. Margins are edited in centimetres but stored in hundredths of an inch.
    /// Each pair of opposite margins is kept inside the chosen paper.
    /// </summary>
    public class PODlgMiseEnPage
        : Form
    {
        #region Constructeurs

        /// <summary>
        /// Throws ArgumentNullException if either argument is null.
        /// </summary>
        public PODlgMiseEnPage( PrintDocument _PrintDocument, POImpressionParametres _parametres )
        {
            if ( ( _PrintDocument == null ) || ( _parametres == null ) )
                throw new ArgumentNullException();

            // Controls are created here, but EventLoad fills them only when the form is first
            // shown, so the fields set below are ready by then.
            InitializeComponent();
            m_PrintDocument = _PrintDocument;
            m_Parametres = _parametres;

            // The printer's paper sizes are copied once, so the list does not follow later changes
            // to the printer settings.
            m_PapersSize = new PaperSize[ m_PrintDocument.PrinterSettings.PaperSizes.Count ];
            // Through ICollection: Mono's PaperSizeCollection.CopyTo(PaperSize[], int) is not implemented.
            ( ( System.Collections.ICollection )m_PrintDocument.PrinterSettings.PaperSizes ).CopyTo( m_PapersSize, 0 );
        }

        #endregion

        #region Méthodes événementielles de l'interface

        #region Méthodes de l'interface sur la classe PODlgMiseEnPage
        
        /// <summary>
        /// Fills the controls in a fixed order: paper first, then margins, then the last accepted
        /// values, radios and page numbering. Each margin box needs the maxima that the paper
        /// selection sets.
        /// </summary>
        private void EventLoad( object sender, EventArgs e )
        {
            for ( int i = 0; i < m_PapersSize.Length; i++ )
            {
                // Only the names go into the combo, so the selection handler maps a choice back to
                // a PaperSize by comparing strings.
                m_comboFormat.Items.Add( m_PapersSize[ i ].PaperName );
            }

            // Items are sorted after being added. Selection is by name, so the order does not
            // affect the lookup.
            m_comboFormat.Sorted = true;
            // When the name is in the list, selecting it raises SelectedIndexChanged. That sets
            // m_Paper and the margin maxima before the margins below are assigned.
            m_comboFormat.SelectedItem = m_Parametres.TaillePapier.PaperName;
            m_Paper = m_comboFormat.SelectedItem as PaperSize ?? m_Paper;

            // The size labels show the stored paper's size and replace what the selection handler
            // wrote; the integer division drops any fraction of a millimetre.
            m_Largeur.Text = PrinterUnitConvert.Convert( m_Parametres.TaillePapier.Width, PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter ) / 10 + " mm";
            m_Hauteur.Text = PrinterUnitConvert.Convert( m_Parametres.TaillePapier.Height, PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter ) / 10 + " mm";

            // Tenths of a millimetre divided by 100 gives cm for spin boxes showing two decimals.
            m_numHaut.Value = Convert.ToDecimal( ( ( double )( PrinterUnitConvert.Convert( m_Parametres.MargeHaute, PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter ) ) ) / 100 );
            // Each assignment raises ValueChanged. A value above the box's Maximum, whether set
            // from the paper or left at the NumericUpDown default, throws
            // ArgumentOutOfRangeException.
            m_numDroite.Value = Convert.ToDecimal( ( ( double )( PrinterUnitConvert.Convert( m_Parametres.MargeDroite, PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter ) ) ) / 100 );
            m_numGauche.Value = Convert.ToDecimal( ( ( double )( PrinterUnitConvert.Convert( m_Parametres.MargeGauche, PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter ) ) ) / 100 );
            m_numBas.Value = Convert.ToDecimal( ( ( double )( PrinterUnitConvert.Convert( m_Parametres.MargeBas, PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter ) ) ) / 100 );

            // The last accepted values, in cm, are used to undo an edit that would overflow the
            // page.
            m_PrecHaut = ( ( double )( PrinterUnitConvert.Convert( m_Parametres.MargeHaute, PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter ) ) ) / 100;
            m_PrecDroite = ( ( double )( PrinterUnitConvert.Convert( m_Parametres.MargeDroite, PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter ) ) ) / 100;
            m_PrecGauche = ( ( double )( PrinterUnitConvert.Convert( m_Parametres.MargeGauche, PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter ) ) ) / 100;
            m_PrecBas = ( ( double )( PrinterUnitConvert.Convert( m_Parametres.MargeBas, PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter ) ) ) / 100;

            // Checking a radio clears the others in groupBox2, and a false value changes nothing,
            // so if all three flags are false no radio is checked.
            m_radioImpressionOnglet.Checked = m_Parametres.ImpressionOngletCourant;
            m_radioImpressionGraphiques.Checked = m_Parametres.ImpressionGraphique;
            m_radioImpressionDonnees.Checked = m_Parametres.ImpressionDonnees;

            // Both orientation radios sit in m_groupFormatPapier, so checking one clears the
            // other.
            if ( m_Parametres.Paysage )
            {
                m_radioPaysage.Checked = true;
            }
            else
            {
                m_radioPortrait.Checked = true;
            }

            // Page numbering can be changed only when charts were chosen at load. Its checked
            // state is restored either way.
            if ( m_radioImpressionGraphiques.Checked )
            {
                // Nothing in this class updates this state when the radios change later, so it
                // stays as set here.
                m_checkNumeroPage.Enabled = true;
            }

            else
            {
                m_checkNumeroPage.Enabled = false;
            }

            m_checkNumeroPage.Checked = m_Parametres.NumerotationPage;
        }

        /// <summary>
        /// Turns the selected name into a PaperSize, then refreshes the size labels and caps each
        /// margin box at the paper's size in whole centimetres.
        /// </summary>
        private void EventCmbFormatIndexSelectionModifie( object _sender, EventArgs _e )
        {
            // Scans the whole array without stopping, so when names repeat the last match wins;
            // with no match, m_Paper keeps its previous paper.
            for ( int i = 0; i < m_PapersSize.Length; i++ )
            {
                if ( m_PapersSize[ i ].PaperName.ToString() == m_comboFormat.SelectedItem.ToString() )
                {
                    m_Paper = m_PapersSize[ i ];
                }
            }

            // Display units are hundredths of an inch: 827 → 2100 tenths → "210 mm".
            m_Largeur.Text = PrinterUnitConvert.Convert( m_Paper.Width, PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter ) / 10 + " mm";
            // Maximum is in whole cm because the integer division truncates. Example: A4 827 →
            // 2100 tenths of a mm → 21.
            m_numGauche.Maximum = Convert.ToDecimal( PrinterUnitConvert.Convert( m_Paper.Width, PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter ) / 100 );
            // Width caps both left and right, and height caps both top and bottom, whatever
            // orientation is chosen. Each cap applies to one box; the rule on the sum of a pair is
            // enforced in the spin handlers.
            m_numDroite.Maximum = Convert.ToDecimal( PrinterUnitConvert.Convert( m_Paper.Width, PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter ) / 100 );

            m_Hauteur.Text = PrinterUnitConvert.Convert( m_Paper.Height, PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter ) / 10 + " mm";
            // Lowering a Maximum below the current Value pulls the value down to it, which raises
            // that box's ValueChanged handler.
            m_numBas.Maximum = Convert.ToDecimal( PrinterUnitConvert.Convert( m_Paper.Height, PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter ) / 100 );
            m_numHaut.Maximum = Convert.ToDecimal( PrinterUnitConvert.Convert( m_Paper.Height, PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter ) / 100 );
        }

        /// <summary>
        /// Copies every control into m_Parametres; if the dialog closes any other way, nothing is
        /// written.
        /// </summary>
        private void EventBtnOKClic( object sender, EventArgs e )
        {
            // Takes the paper resolved by the combo, which is null if no printer paper name ever
            // matched.
            m_Parametres.TaillePapier = m_Paper;
            // Converts back to display units. Convert.ToInt32 rounds to nearest with halves to
            // even: 2 cm → 78.74 → 79.
            m_Parametres.MargeBas = Convert.ToInt32( PrinterUnitConvert.Convert( Convert.ToDouble( m_numBas.Value * 100 ), PrinterUnit.TenthsOfAMillimeter, PrinterUnit.Display ) );
            m_Parametres.MargeHaute = Convert.ToInt32( PrinterUnitConvert.Convert( Convert.ToDouble( m_numHaut.Value * 100 ), PrinterUnit.TenthsOfAMillimeter, PrinterUnit.Display ) );
            m_Parametres.MargeDroite = Convert.ToInt32( PrinterUnitConvert.Convert( Convert.ToDouble( m_numDroite.Value * 100 ), PrinterUnit.TenthsOfAMillimeter, PrinterUnit.Display ) );
            m_Parametres.MargeGauche = Convert.ToInt32( PrinterUnitConvert.Convert( Convert.ToDouble( m_numGauche.Value * 100 ), PrinterUnit.TenthsOfAMillimeter, PrinterUnit.Display ) );
            // These three flags come from radios that share groupBox2, so at most one of them is
            // true.
            m_Parametres.ImpressionDonnees = m_radioImpressionDonnees.Checked;
            m_Parametres.ImpressionGraphique = m_radioImpressionGraphiques.Checked;
            m_Parametres.ImpressionOngletCourant = m_radioImpressionOnglet.Checked;
            m_Parametres.Paysage = m_radioPaysage.Checked;
            m_Parametres.NumerotationPage = m_checkNumeroPage.Checked;

            // The OK button's own DialogResult also closes the dialog, after every value above is
            // written.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Keeps left plus right inside the paper width by accepting the new left value or putting
        /// back the last accepted one.
        /// </summary>
        private void EventNumGaucheValeurModifie( object _sender, EventArgs _e )
        {
            // With no paper known there is nothing to bound against, so the value stays and
            // m_PrecGauche is not updated.
            if ( m_Paper == null )
            {
                return;
            }

            // The spin value is in cm. Times 100 gives tenths of a millimetre, then hundredths of
            // an inch: 2 cm → 200 → about 78.7.
            double aGauche = PrinterUnitConvert.Convert( Convert.ToDouble( m_numGauche.Value * 100 ), PrinterUnit.TenthsOfAMillimeter, PrinterUnit.Display );
            double aDroite = PrinterUnitConvert.Convert( Convert.ToDouble( m_numDroite.Value * 100 ), PrinterUnit.TenthsOfAMillimeter, PrinterUnit.Display );

            // Left plus right is compared in hundredths of an inch against the paper width minus 5
            // (0.05 in). A value that breaks the rule is replaced by the last accepted one in cm.
            // That assignment raises ValueChanged again, and the restored value passes.
            if ( aDroite + aGauche > m_Paper.Width - 5 )
            {
                // Example on A4 (width 827): left 10 cm gives 393.7 and right 11 cm gives 433.1,
                // which sum to 826.8. That is above 822, so left returns to m_PrecGauche.
                m_numGauche.Value = Convert.ToDecimal( m_PrecGauche );
            }

            else
            {
                // Stored in centimetres, the unit of the spin box, not as the converted value used
                // for the check.
                m_PrecGauche = Convert.ToDouble( m_numGauche.Value );
            }
        }

        /// <summary>
        /// Mirror of the left handler: it converts both widths, then either restores the right
        /// value or records it.
        /// </summary>
        private void EventNumDroiteValeurModifie( object _sender, EventArgs _e )
        {
            if ( m_Paper == null )
            {
                return;
            }
            
            double aGauche = PrinterUnitConvert.Convert( Convert.ToDouble( m_numGauche.Value * 100 ), PrinterUnit.TenthsOfAMillimeter, PrinterUnit.Display );
            double aDroite = PrinterUnitConvert.Convert( Convert.ToDouble( m_numDroite.Value * 100 ), PrinterUnit.TenthsOfAMillimeter, PrinterUnit.Display );

            // Same rule as the left margin, reverting to m_PrecDroite.
            if ( aDroite + aGauche > m_Paper.Width - 5 )
            {
                m_numDroite.Value = Convert.ToDecimal( m_PrecDroite );
            }

            else
            {
                m_PrecDroite = Convert.ToDouble( m_numDroite.Value );
            }
        }

        /// <summary>
        /// Vertical counterpart of the width rule, bounded by m_Paper.Height.
        /// </summary>
        private void EventNumHautValeurModifie( object _sender, EventArgs _e )
        {
            if ( m_Paper == null )
            {
                return;
            }

            double aHaut = PrinterUnitConvert.Convert( Convert.ToDouble( m_numHaut.Value * 100 ), PrinterUnit.TenthsOfAMillimeter, PrinterUnit.Display );
            double aBas = PrinterUnitConvert.Convert( Convert.ToDouble( m_numBas.Value * 100 ), PrinterUnit.TenthsOfAMillimeter, PrinterUnit.Display );

            // Top plus bottom is checked against the paper height minus 5. A rejected value falls
            // back to m_PrecHaut.
            if ( aHaut + aBas > m_Paper.Height - 5 )
            {
                // Example on A4 (height 1169): top 15 cm and bottom 15 cm each give 590.6, a sum
                // of 1181.1. That is above 1164, so top returns to m_PrecHaut.
                m_numHaut.Value = Convert.ToDecimal( m_PrecHaut );
            }
            else
            {
                m_PrecHaut = Convert.ToDouble( m_numHaut.Value );
            }
        }

        /// <summary>
        /// Twin of the top handler, restoring or recording the bottom value.
        /// </summary>
        private void EventNumBasValeurModifie( object _sender, EventArgs _e )
        {
            if ( m_Paper == null )
            {
                return;
            }

            double aHaut = PrinterUnitConvert.Convert( Convert.ToDouble( m_numHaut.Value * 100 ), PrinterUnit.TenthsOfAMillimeter, PrinterUnit.Display );
            double aBas = PrinterUnitConvert.Convert( Convert.ToDouble( m_numBas.Value * 100 ), PrinterUnit.TenthsOfAMillimeter, PrinterUnit.Display );

            // Same rule as the top margin, reverting to m_PrecBas.
            if ( aHaut + aBas > m_Paper.Height - 5 )
            {
                m_numBas.Value = Convert.ToDecimal( m_PrecBas );
            }

            else
            {
                m_PrecBas = Convert.ToDouble( m_numBas.Value );
            }
        }

        /// <summary>
        /// Returns the controls to their defaults without touching m_Parametres; the defaults are
        /// saved only if OK follows.
        /// </summary>
        private void EventBtnRetablirClic( object _sender, EventArgs _e )
        {
            // If the printer lists "A4", this raises the selection handler, which updates m_Paper
            // and the maxima. The size labels are then set to fixed text.
            m_comboFormat.SelectedItem = "A4";
            // Set as fixed text, not taken from the paper the selection resolves.
            m_Largeur.Text = "210 mm";
            m_Hauteur.Text = "296 mm";

            // Each assignment runs its spin handler. Because the boxes are set one at a time, each
            // pair check uses the opposite box's current value.
            m_numHaut.Value = 2;
            m_numDroite.Value = 2;
            m_numGauche.Value = 2;
            m_numBas.Value = 2;

            // Set explicitly because the spin handlers do not store a value while m_Paper is null.
            m_PrecHaut = 2;
            m_PrecDroite = 2;
            m_PrecGauche = 2;
            m_PrecBas = 2;

            // Checking the current-tab radio clears the other two in groupBox2, so the two false
            // assignments only restate that.
            m_radioImpressionOnglet.Checked = true;
            m_radioImpressionGraphiques.Checked = false;
            m_radioImpressionDonnees.Checked = false;

            // Clears m_radioPaysage, since both radios share a group box.
            m_radioPortrait.Checked = true;

            // Only the checked state is reset; whether the box is enabled stays as EventLoad left
            // it.
            m_checkNumeroPage.Checked = false;
        }

        #endregion

        #endregion

        #region Propriétés

        /// <summary>
        /// Holds the choices written by OK. Cancel leaves it as it was when the dialog opened.
        /// </summary>
        public POImpressionParametres Parametres
        {
            get
            {
                // Returns the same instance the caller passed in, which OK edits in place.
                return m_Parametres;
            }
        }

        #endregion

        #region Déclaration des composants chargés par l'interface graphique

        /// <summary>
        /// Releases the designer container when there is one, then lets Form dispose its controls.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Builds the layout and wires the handlers: Load, the combo's selection change, the four
        /// margin ValueChanged events, and the OK and Rétablir clicks. Annuler has no click handler
        /// and closes through its DialogResult. AcceptButton and CancelButton map Enter and Escape
        /// to OK and Annuler.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_btnAnnuler = new System.Windows.Forms.Button();
            this.m_btnRetablir = new System.Windows.Forms.Button();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_checkNumeroPage = new System.Windows.Forms.CheckBox();
            this.m_groupMarges = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.m_numBas = new System.Windows.Forms.NumericUpDown();
            this.m_labelBas = new System.Windows.Forms.Label();
            this.m_numHaut = new System.Windows.Forms.NumericUpDown();
            this.m_labelHaut = new System.Windows.Forms.Label();
            this.m_numDroite = new System.Windows.Forms.NumericUpDown();
            this.m_labelDroite = new System.Windows.Forms.Label();
            this.m_numGauche = new System.Windows.Forms.NumericUpDown();
            this.m_labelGauche = new System.Windows.Forms.Label();
            this.m_groupFormatPapier = new System.Windows.Forms.GroupBox();
            this.m_radioPaysage = new System.Windows.Forms.RadioButton();
            this.m_radioPortrait = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.m_Hauteur = new System.Windows.Forms.Label();
            this.m_Largeur = new System.Windows.Forms.Label();
            this.m_labelHauteur = new System.Windows.Forms.Label();
            this.m_labelLargeur = new System.Windows.Forms.Label();
            this.m_comboFormat = new System.Windows.Forms.ComboBox();
            this.m_labelFormat = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.m_radioImpressionDonnees = new System.Windows.Forms.RadioButton();
            this.m_radioImpressionGraphiques = new System.Windows.Forms.RadioButton();
            this.m_radioImpressionOnglet = new System.Windows.Forms.RadioButton();
            this.m_groupMarges.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.m_numBas ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.m_numHaut ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.m_numDroite ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.m_numGauche ) ).BeginInit();
            this.m_groupFormatPapier.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_btnAnnuler
            // 
            this.m_btnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnAnnuler.Location = new System.Drawing.Point( 166, 339 );
            this.m_btnAnnuler.Name = "m_btnAnnuler";
            this.m_btnAnnuler.Size = new System.Drawing.Size( 75, 23 );
            this.m_btnAnnuler.TabIndex = 1;
            this.m_btnAnnuler.Text = "&Annuler";
            this.m_btnAnnuler.UseVisualStyleBackColor = true;
            // 
            // m_btnRetablir
            // 
            this.m_btnRetablir.Location = new System.Drawing.Point( 247, 339 );
            this.m_btnRetablir.Name = "m_btnRetablir";
            this.m_btnRetablir.Size = new System.Drawing.Size( 75, 23 );
            this.m_btnRetablir.TabIndex = 2;
            this.m_btnRetablir.Text = "Rétablir";
            this.m_btnRetablir.UseVisualStyleBackColor = true;
            this.m_btnRetablir.Click += new System.EventHandler( this.EventBtnRetablirClic );
            // 
            // m_btnOK
            // 
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.Location = new System.Drawing.Point( 347, 339 );
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size( 75, 23 );
            this.m_btnOK.TabIndex = 3;
            this.m_btnOK.Text = "&OK";
            this.m_btnOK.UseVisualStyleBackColor = true;
            this.m_btnOK.Click += new System.EventHandler( this.EventBtnOKClic );
            // 
            // m_checkNumeroPage
            // 
            this.m_checkNumeroPage.AutoSize = true;
            this.m_checkNumeroPage.Location = new System.Drawing.Point( 207, 297 );
            this.m_checkNumeroPage.Name = "m_checkNumeroPage";
            this.m_checkNumeroPage.Size = new System.Drawing.Size( 126, 17 );
            this.m_checkNumeroPage.TabIndex = 0;
            this.m_checkNumeroPage.Text = "Numéroter les  pages";
            this.m_checkNumeroPage.UseVisualStyleBackColor = true;
            // 
            // m_groupMarges
            // 
            this.m_groupMarges.Controls.Add( this.label5 );
            this.m_groupMarges.Controls.Add( this.label4 );
            this.m_groupMarges.Controls.Add( this.label3 );
            this.m_groupMarges.Controls.Add( this.label2 );
            this.m_groupMarges.Controls.Add( this.m_numBas );
            this.m_groupMarges.Controls.Add( this.m_labelBas );
            this.m_groupMarges.Controls.Add( this.m_numHaut );
            this.m_groupMarges.Controls.Add( this.m_labelHaut );
            this.m_groupMarges.Controls.Add( this.m_numDroite );
            this.m_groupMarges.Controls.Add( this.m_labelDroite );
            this.m_groupMarges.Controls.Add( this.m_numGauche );
            this.m_groupMarges.Controls.Add( this.m_labelGauche );
            this.m_groupMarges.Location = new System.Drawing.Point( 207, 140 );
            this.m_groupMarges.Name = "m_groupMarges";
            this.m_groupMarges.Size = new System.Drawing.Size( 215, 151 );
            this.m_groupMarges.TabIndex = 1;
            this.m_groupMarges.TabStop = false;
            this.m_groupMarges.Text = "Marges";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point( 161, 123 );
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size( 21, 13 );
            this.label5.TabIndex = 11;
            this.label5.Text = "cm";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point( 161, 91 );
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size( 21, 13 );
            this.label4.TabIndex = 10;
            this.label4.Text = "cm";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point( 161, 59 );
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size( 21, 13 );
            this.label3.TabIndex = 9;
            this.label3.Text = "cm";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point( 161, 27 );
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size( 21, 13 );
            this.label2.TabIndex = 8;
            this.label2.Text = "cm";
            // 
            // m_numBas
            // 
            this.m_numBas.DecimalPlaces = 2;
            this.m_numBas.Increment = new decimal( new int[] {
            1,
            0,
            0,
            65536} );
            this.m_numBas.Location = new System.Drawing.Point( 93, 121 );
            this.m_numBas.Name = "m_numBas";
            this.m_numBas.Size = new System.Drawing.Size( 62, 20 );
            this.m_numBas.TabIndex = 3;
            this.m_numBas.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_numBas.ValueChanged += new System.EventHandler( this.EventNumBasValeurModifie );
            // 
            // m_labelBas
            // 
            this.m_labelBas.AutoSize = true;
            this.m_labelBas.Location = new System.Drawing.Point( 27, 128 );
            this.m_labelBas.Name = "m_labelBas";
            this.m_labelBas.Size = new System.Drawing.Size( 40, 13 );
            this.m_labelBas.TabIndex = 6;
            this.m_labelBas.Text = "En bas";
            // 
            // m_numHaut
            // 
            this.m_numHaut.DecimalPlaces = 2;
            this.m_numHaut.Increment = new decimal( new int[] {
            1,
            0,
            0,
            65536} );
            this.m_numHaut.Location = new System.Drawing.Point( 93, 89 );
            this.m_numHaut.Name = "m_numHaut";
            this.m_numHaut.Size = new System.Drawing.Size( 62, 20 );
            this.m_numHaut.TabIndex = 2;
            this.m_numHaut.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_numHaut.ValueChanged += new System.EventHandler( this.EventNumHautValeurModifie );
            // 
            // m_labelHaut
            // 
            this.m_labelHaut.AutoSize = true;
            this.m_labelHaut.Location = new System.Drawing.Point( 27, 96 );
            this.m_labelHaut.Name = "m_labelHaut";
            this.m_labelHaut.Size = new System.Drawing.Size( 44, 13 );
            this.m_labelHaut.TabIndex = 4;
            this.m_labelHaut.Text = "En haut";
            // 
            // m_numDroite
            // 
            this.m_numDroite.DecimalPlaces = 2;
            this.m_numDroite.Increment = new decimal( new int[] {
            1,
            0,
            0,
            65536} );
            this.m_numDroite.Location = new System.Drawing.Point( 93, 57 );
            this.m_numDroite.Name = "m_numDroite";
            this.m_numDroite.Size = new System.Drawing.Size( 62, 20 );
            this.m_numDroite.TabIndex = 1;
            this.m_numDroite.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_numDroite.ValueChanged += new System.EventHandler( this.EventNumDroiteValeurModifie );
            // 
            // m_labelDroite
            // 
            this.m_labelDroite.AutoSize = true;
            this.m_labelDroite.Location = new System.Drawing.Point( 27, 64 );
            this.m_labelDroite.Name = "m_labelDroite";
            this.m_labelDroite.Size = new System.Drawing.Size( 43, 13 );
            this.m_labelDroite.TabIndex = 2;
            this.m_labelDroite.Text = "A droite";
            // 
            // m_numGauche
            // 
            this.m_numGauche.DecimalPlaces = 2;
            this.m_numGauche.Increment = new decimal( new int[] {
            1,
            0,
            0,
            65536} );
            this.m_numGauche.Location = new System.Drawing.Point( 93, 25 );
            this.m_numGauche.Name = "m_numGauche";
            this.m_numGauche.Size = new System.Drawing.Size( 62, 20 );
            this.m_numGauche.TabIndex = 0;
            this.m_numGauche.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_numGauche.ValueChanged += new System.EventHandler( this.EventNumGaucheValeurModifie );
            // 
            // m_labelGauche
            // 
            this.m_labelGauche.AutoSize = true;
            this.m_labelGauche.Location = new System.Drawing.Point( 27, 32 );
            this.m_labelGauche.Name = "m_labelGauche";
            this.m_labelGauche.Size = new System.Drawing.Size( 53, 13 );
            this.m_labelGauche.TabIndex = 0;
            this.m_labelGauche.Text = "A gauche";
            // 
            // m_groupFormatPapier
            // 
            this.m_groupFormatPapier.Controls.Add( this.m_radioPaysage );
            this.m_groupFormatPapier.Controls.Add( this.m_radioPortrait );
            this.m_groupFormatPapier.Controls.Add( this.label1 );
            this.m_groupFormatPapier.Controls.Add( this.m_Hauteur );
            this.m_groupFormatPapier.Controls.Add( this.m_Largeur );
            this.m_groupFormatPapier.Controls.Add( this.m_labelHauteur );
            this.m_groupFormatPapier.Controls.Add( this.m_labelLargeur );
            this.m_groupFormatPapier.Controls.Add( this.m_comboFormat );
            this.m_groupFormatPapier.Controls.Add( this.m_labelFormat );
            this.m_groupFormatPapier.Location = new System.Drawing.Point( 13, 140 );
            this.m_groupFormatPapier.Name = "m_groupFormatPapier";
            this.m_groupFormatPapier.Size = new System.Drawing.Size( 188, 174 );
            this.m_groupFormatPapier.TabIndex = 0;
            this.m_groupFormatPapier.TabStop = false;
            this.m_groupFormatPapier.Text = "Format du papier";
            // 
            // m_radioPaysage
            // 
            this.m_radioPaysage.AutoSize = true;
            this.m_radioPaysage.Location = new System.Drawing.Point( 93, 143 );
            this.m_radioPaysage.Name = "m_radioPaysage";
            this.m_radioPaysage.Size = new System.Drawing.Size( 66, 17 );
            this.m_radioPaysage.TabIndex = 8;
            this.m_radioPaysage.TabStop = true;
            this.m_radioPaysage.Text = "Paysage";
            this.m_radioPaysage.UseVisualStyleBackColor = true;
            // 
            // m_radioPortrait
            // 
            this.m_radioPortrait.AutoSize = true;
            this.m_radioPortrait.Location = new System.Drawing.Point( 93, 119 );
            this.m_radioPortrait.Name = "m_radioPortrait";
            this.m_radioPortrait.Size = new System.Drawing.Size( 58, 17 );
            this.m_radioPortrait.TabIndex = 7;
            this.m_radioPortrait.TabStop = true;
            this.m_radioPortrait.Text = "Portrait";
            this.m_radioPortrait.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point( 21, 119 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 58, 13 );
            this.label1.TabIndex = 9;
            this.label1.Text = "Orientation";
            // 
            // m_Hauteur
            // 
            this.m_Hauteur.AutoSize = true;
            this.m_Hauteur.Location = new System.Drawing.Point( 92, 86 );
            this.m_Hauteur.Name = "m_Hauteur";
            this.m_Hauteur.Size = new System.Drawing.Size( 35, 13 );
            this.m_Hauteur.TabIndex = 6;
            this.m_Hauteur.Text = "label3";
            // 
            // m_Largeur
            // 
            this.m_Largeur.AutoSize = true;
            this.m_Largeur.Location = new System.Drawing.Point( 91, 58 );
            this.m_Largeur.Name = "m_Largeur";
            this.m_Largeur.Size = new System.Drawing.Size( 35, 13 );
            this.m_Largeur.TabIndex = 5;
            this.m_Largeur.Text = "label2";
            // 
            // m_labelHauteur
            // 
            this.m_labelHauteur.AutoSize = true;
            this.m_labelHauteur.Location = new System.Drawing.Point( 20, 86 );
            this.m_labelHauteur.Name = "m_labelHauteur";
            this.m_labelHauteur.Size = new System.Drawing.Size( 45, 13 );
            this.m_labelHauteur.TabIndex = 4;
            this.m_labelHauteur.Text = "Hauteur";
            // 
            // m_labelLargeur
            // 
            this.m_labelLargeur.AutoSize = true;
            this.m_labelLargeur.Location = new System.Drawing.Point( 21, 58 );
            this.m_labelLargeur.Name = "m_labelLargeur";
            this.m_labelLargeur.Size = new System.Drawing.Size( 43, 13 );
            this.m_labelLargeur.TabIndex = 2;
            this.m_labelLargeur.Text = "Largeur";
            // 
            // m_comboFormat
            // 
            this.m_comboFormat.FormattingEnabled = true;
            this.m_comboFormat.Location = new System.Drawing.Point( 91, 25 );
            this.m_comboFormat.MaxDropDownItems = 10;
            this.m_comboFormat.Name = "m_comboFormat";
            this.m_comboFormat.Size = new System.Drawing.Size( 82, 21 );
            this.m_comboFormat.TabIndex = 0;
            this.m_comboFormat.SelectedIndexChanged += new System.EventHandler( this.EventCmbFormatIndexSelectionModifie );
            // 
            // m_labelFormat
            // 
            this.m_labelFormat.AutoSize = true;
            this.m_labelFormat.Location = new System.Drawing.Point( 21, 28 );
            this.m_labelFormat.Name = "m_labelFormat";
            this.m_labelFormat.Size = new System.Drawing.Size( 39, 13 );
            this.m_labelFormat.TabIndex = 0;
            this.m_labelFormat.Text = "Format";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add( this.m_radioImpressionDonnees );
            this.groupBox2.Controls.Add( this.m_radioImpressionGraphiques );
            this.groupBox2.Controls.Add( this.m_radioImpressionOnglet );
            this.groupBox2.Location = new System.Drawing.Point( 13, 13 );
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size( 409, 107 );
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Choix de l\'impression";
            // 
            // m_radioImpressionDonnees
            // 
            this.m_radioImpressionDonnees.AutoSize = true;
            this.m_radioImpressionDonnees.Enabled = false;
            this.m_radioImpressionDonnees.Location = new System.Drawing.Point( 27, 74 );
            this.m_radioImpressionDonnees.Name = "m_radioImpressionDonnees";
            this.m_radioImpressionDonnees.Size = new System.Drawing.Size( 180, 17 );
            this.m_radioImpressionDonnees.TabIndex = 2;
            this.m_radioImpressionDonnees.TabStop = true;
            this.m_radioImpressionDonnees.Text = "Impression du tableau de valeurs";
            this.m_radioImpressionDonnees.UseVisualStyleBackColor = true;
            // 
            // m_radioImpressionGraphiques
            // 
            this.m_radioImpressionGraphiques.AutoSize = true;
            this.m_radioImpressionGraphiques.Location = new System.Drawing.Point( 27, 51 );
            this.m_radioImpressionGraphiques.Name = "m_radioImpressionGraphiques";
            this.m_radioImpressionGraphiques.Size = new System.Drawing.Size( 150, 17 );
            this.m_radioImpressionGraphiques.TabIndex = 1;
            this.m_radioImpressionGraphiques.TabStop = true;
            this.m_radioImpressionGraphiques.Text = "Impression des graphiques";
            this.m_radioImpressionGraphiques.UseVisualStyleBackColor = true;
            // 
            // m_radioImpressionOnglet
            // 
            this.m_radioImpressionOnglet.AutoSize = true;
            this.m_radioImpressionOnglet.Location = new System.Drawing.Point( 27, 28 );
            this.m_radioImpressionOnglet.Name = "m_radioImpressionOnglet";
            this.m_radioImpressionOnglet.Size = new System.Drawing.Size( 165, 17 );
            this.m_radioImpressionOnglet.TabIndex = 0;
            this.m_radioImpressionOnglet.TabStop = true;
            this.m_radioImpressionOnglet.Text = "Impression de l\'onglet courant";
            this.m_radioImpressionOnglet.UseVisualStyleBackColor = true;
            // 
            // PODlgMiseEnPage
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_btnAnnuler;
            this.ClientSize = new System.Drawing.Size( 436, 377 );
            this.ControlBox = false;
            this.Controls.Add( this.groupBox2 );
            this.Controls.Add( this.m_checkNumeroPage );
            this.Controls.Add( this.m_btnOK );
            this.Controls.Add( this.m_groupMarges );
            this.Controls.Add( this.m_btnRetablir );
            this.Controls.Add( this.m_groupFormatPapier );
            this.Controls.Add( this.m_btnAnnuler );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "PODlgMiseEnPage";
            this.Text = "Mise en page";
            this.Load += new System.EventHandler( this.EventLoad );
            this.m_groupMarges.ResumeLayout( false );
            this.m_groupMarges.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.m_numBas ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.m_numHaut ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.m_numDroite ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.m_numGauche ) ).EndInit();
            this.m_groupFormatPapier.ResumeLayout( false );
            this.m_groupFormatPapier.PerformLayout();
            this.groupBox2.ResumeLayout( false );
            this.groupBox2.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();
        }	

        #region Déclaration des variables

        private System.ComponentModel.IContainer components;
        
        private Button m_btnAnnuler;
        private Button m_btnRetablir;
        private Button m_btnOK;
        private CheckBox m_checkNumeroPage;
        private GroupBox m_groupMarges;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;
        private NumericUpDown m_numBas;
        private Label m_labelBas;
        private NumericUpDown m_numHaut;
        private Label m_labelHaut;
        private NumericUpDown m_numDroite;
        private Label m_labelDroite;
        private NumericUpDown m_numGauche;
        private Label m_labelGauche;
        private GroupBox m_groupFormatPapier;
        private Label m_Hauteur;
        private Label m_Largeur;
        private Label m_labelHauteur;
        private Label m_labelLargeur;
        private ComboBox m_comboFormat;
        private Label m_labelFormat;
        private RadioButton m_radioPaysage;
        private RadioButton m_radioPortrait;
        private Label label1;
        private GroupBox groupBox2;
        private RadioButton m_radioImpressionDonnees;
        private RadioButton m_radioImpressionGraphiques;
        private RadioButton m_radioImpressionOnglet;

        /// <summary>
        /// Read only in the constructor, to get the printer's paper list.
        /// </summary>
        private PrintDocument m_PrintDocument;
        private POImpressionParametres m_Parametres;

        /// <summary>
        /// Kept in printer order, while the combo shows the names sorted, so the indexes differ and
        /// lookups go by name.
        /// </summary>
        private PaperSize[] m_PapersSize;
        /// <summary>
        /// Last accepted left margin in centimetres. It starts at 0 and is set on Load, by its
        /// handler on each accepted edit, and by Rétablir.
        /// </summary>
        private double m_PrecGauche;
        private double m_PrecDroite;
        /// <summary>
        /// Top and bottom counterparts, restored when their sum would exceed the paper height.
        /// </summary>
        private double m_PrecHaut;
        private double m_PrecBas;
        /// <summary>
        /// Paper that the margins are checked against. It stays null until a combo name matches a
        /// printer paper, and while it is null the spin handlers skip their checks.
        /// </summary>
        private PaperSize m_Paper;

        #endregion

        #endregion
    }
}
