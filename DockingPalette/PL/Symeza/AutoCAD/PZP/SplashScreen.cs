/*
 * A borderless window, centred on the screen and kept above other windows but out of the taskbar,
 * that shows the bundled splash picture over a 497 by 306 client area.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PL.Symeza.AutoCAD.PZP
{
    /// <summary>
    /// The splash shown while AutoCAD loads the plug-in.
    /// </summary>
    public class SplashScreen : Form
    {
        public SplashScreen()
        {
            BackgroundImage = DockingPalette.Properties.Resources.ekran_powitalny2;
            ClientSize = new Size(497, 306);
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            Text = "Archispace Assistant";
        }
    }
}
