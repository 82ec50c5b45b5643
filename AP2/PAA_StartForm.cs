/*
 * Builds the desktop window around one Asystent in desktop mode and gives it the tray icon for
 * mail notices. Panel start-up waits until the window is shown, and closing the window stops the
 * mail worker and hides the icon.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AP2
{
    /// <summary>
    /// The desktop program's main window: the assistant's panels and the tray icon of the mail
    /// notice.
    /// </summary>
    public class PAA_StartForm : Form
    {
        public readonly Asystent asystent;
        public readonly NotifyIcon notifyIcon1 = new NotifyIcon();

        public PAA_StartForm()
        {
            Name = "PAA_StartForm";
            Text = "SYMEZA Archispace Assistant";
            MinimumSize = new Size(660, 700);
            Size = new Size(900, 760);
            BackColor = Color.WhiteSmoke;
            // The tray icon takes the form's own icon and title, and it is made visible before
            // Asystent receives it.
            notifyIcon1.Icon = Icon;
            notifyIcon1.Text = Text;
            notifyIcon1.Visible = true;
            asystent = new Asystent(this, true, notifyIcon1);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Starting here rather than in the constructor means the splash and initialisation
            // come after the window is on screen.
            asystent.Uruchom();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            asystent.PanelKontrolny.KillWorkerTread();
            // The worker is stopped first, and then the icon is hidden before the form finishes
            // closing.
            notifyIcon1.Visible = false;
            base.OnFormClosed(e);
        }
    }
}
