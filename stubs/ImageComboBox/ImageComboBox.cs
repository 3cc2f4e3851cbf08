// Stand-in for the third-party ImageComboBox control (assembly and namespace ImageComboBox), which no
// package registry serves. Written from its callers in 001 (PODlgProprietes, PODlgChoixGrille,
// PODlgParametresFensanixation): a ComboBox that draws each ImageComboBoxItem with the image of its
// ImageList at ImageIndex, shifted by its IndentLevel times Indent, followed by its Text.
using System.Drawing;
using System.Windows.Forms;

namespace ImageComboBox
{
    public class ImageComboBox : ComboBox
    {
        private ImageList m_ImageList;
        private int m_Indent;

        public ImageComboBox()
        {
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public ImageList ImageList
        {
            get { return m_ImageList; }
            set { m_ImageList = value; Invalidate(); }
        }

        public int Indent
        {
            get { return m_Indent; }
            set { m_Indent = value; Invalidate(); }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                object t_objet = Items[e.Index];
                ImageComboBoxItem t_item = t_objet as ImageComboBoxItem;
                int t_x = e.Bounds.Left;
                Font t_font = this.Font;
                if (t_item != null)
                {
                    t_x += t_item.IndentLevel * m_Indent;
                    if (t_item.Font != null)
                        t_font = t_item.Font;
                    Image t_image = t_item.Image as Image;
                    if (t_image == null && m_ImageList != null && t_item.ImageIndex >= 0 && t_item.ImageIndex < m_ImageList.Images.Count)
                        t_image = m_ImageList.Images[t_item.ImageIndex];
                    if (t_image != null)
                    {
                        int t_hauteur = System.Math.Min(t_image.Height, e.Bounds.Height);
                        e.Graphics.DrawImage(t_image, t_x, e.Bounds.Top + (e.Bounds.Height - t_hauteur) / 2, t_image.Width, t_hauteur);
                        t_x += t_image.Width + 2;
                    }
                }
                TextRenderer.DrawText(e.Graphics, t_objet.ToString(), t_font,
                    new Rectangle(t_x, e.Bounds.Top, System.Math.Max(0, e.Bounds.Right - t_x), e.Bounds.Height),
                    e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            e.ItemHeight = this.ItemHeight;
            base.OnMeasureItem(e);
        }
    }

    public class ImageComboBoxItem
    {
        private string m_Text = "";

        public ImageComboBoxItem()
        {
            ImageIndex = -1;
        }

        public Font Font { get; set; }

        /// <summary>An own image (an Image); anything else, such as the designer's "(none)", means none.</summary>
        public object Image { get; set; }

        public int ImageIndex { get; set; }

        public int IndentLevel { get; set; }

        public object Item { get; set; }

        public string Text
        {
            get { return m_Text; }
            set { m_Text = value ?? ""; }
        }

        public override string ToString()
        {
            return m_Text;
        }
    }
}
