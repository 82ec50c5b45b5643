/*
 * A modal login and password form. OK copies the two boxes and the checkbox into public fields and
 * closes with OK, while Cancel closes without touching the fields. The OK handler is virtual, so a
 * subclass can change what OK stores.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PanelControl
{
    /// <summary>
    /// Asks for the web-service login and password before the first synchronisation of an empty
    /// user library; the caller stores them. LoginPasswdWebAccount shows the same dialog.
    /// </summary>
    public class KreatorSynchronizacji : Form
    {
        /// <summary>
        /// login and pass start as "" and remember starts as false, and they stay so when the
        /// dialog is cancelled, so callers should check DialogResult first.
        /// </summary>
        public string login = "";
        public string pass = "";
        public bool remember;

        public Label label1;
        public Label label4;
        public Label label5;
        public TextBox LoginBox;
        public TextBox PasswordBox;
        public CheckBox LoginPassword_Remember;
        public Button OK;
        public Button Anuluj;

        public KreatorSynchronizacji()
        {
            label1 = new Label();
            label4 = new Label();
            label5 = new Label();
            LoginBox = new TextBox();
            PasswordBox = new TextBox();
            LoginPassword_Remember = new CheckBox();
            OK = new Button();
            Anuluj = new Button();
            label1.Text = "Login do serwisu www.archispace.pl";
            label1.Location = new Point(12, 12);
            label1.Size = new Size(336, 20);
            label5.Text = "Login";
            label5.Location = new Point(12, 42);
            LoginBox.Location = new Point(120, 40);
            LoginBox.Size = new Size(228, 20);
            label4.Text = "Hasło";
            label4.Location = new Point(12, 70);
            PasswordBox.Location = new Point(120, 68);
            PasswordBox.Size = new Size(228, 20);
            // The password box shows the system mask character instead of the typed text.
            PasswordBox.UseSystemPasswordChar = true;
            LoginPassword_Remember.Text = "Zapamietaj hasło";
            LoginPassword_Remember.Location = new Point(120, 96);
            LoginPassword_Remember.Size = new Size(228, 20);
            OK.Text = "Ok";
            // Buttons keep the default 75×23 size: the OK button spans x 192–267, Cancel spans
            // 273–348, and both end at y 149, all inside the 360×160 client area.
            OK.Location = new Point(192, 126);
            // OK gets a handler instead of a preset DialogResult, so OK_Click, or an override of
            // it, always runs before the dialog closes.
            OK.Click += OK_Click;
            Anuluj.Text = "Anuluj";
            Anuluj.Location = new Point(273, 126);
            // Cancel, or Escape through CancelButton, closes the dialog with Cancel and leaves the
            // fields unchanged.
            Anuluj.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { label1, label5, LoginBox, label4, PasswordBox, LoginPassword_Remember, OK, Anuluj });
            AcceptButton = OK;
            CancelButton = Anuluj;
            Text = "SYMEZA Archispace Assistant";
            ClientSize = new Size(360, 160);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
        }

        /// <summary>
        /// LoginPasswdWebAccount overrides this handler to write to the registry and Tag instead of
        /// these fields.
        /// </summary>
        protected virtual void OK_Click(object sender, System.EventArgs e)
        {
            login = LoginBox.Text;
            pass = PasswordBox.Text;
            remember = LoginPassword_Remember.Checked;
            // Setting DialogResult on a modal form closes it and makes ShowDialog return OK.
            DialogResult = DialogResult.OK;
        }
    }
}
