/*
 * A RichTextBox that detects URLs by default and turns white when made read-only.
 */
using System.Windows.Forms;
using System.Drawing;

namespace MidaNo
{
    class SYMEZA_RichTextBox : RichTextBox
    {
		public SYMEZA_RichTextBox()
        {
            // Turn on URL detection by default.
            DetectUrls = true;
        }

		/// <summary>
		/// Hides rather than overrides ReadOnly, so only calls through this type whiten it; setting
		/// false keeps the colour.
		/// </summary>
		public new bool ReadOnly
        {
            get
            {
                return base.ReadOnly;
            }
            set
            {
                base.ReadOnly = value;
                if (base.ReadOnly == true)
                {
                    this.BackColor = Color.White;
                }
                this.Refresh();
            }
        }
    }
}
