using System.Drawing;
using System.Windows.Forms;

namespace FlatTabControl
{
    /// <summary>
    /// A TabControl whose pages take the background colour myBackColor.
    /// </summary>
    public class FlatTabControl : TabControl
    {
        private Color backColor = Color.WhiteSmoke;

        public Color myBackColor
        {
            get { return backColor; }
            set
            {
                backColor = value;
                foreach (TabPage page in TabPages)
                {
                    page.BackColor = value;
                }
                Invalidate();
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            e.Control.BackColor = backColor;
        }
    }
}
