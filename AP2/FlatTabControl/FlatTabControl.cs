using System;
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

        /// <summary>
        /// Mono's TabControl moves the focus away from a page being removed before it updates
        /// its selected index; entering the control then would read a page that is gone.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            if (SelectedIndex < Controls.Count)
            {
                base.OnEnter(e);
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            e.Control.BackColor = backColor;
        }
    }
}
