using System.Drawing;
using System.Windows.Forms;
using MidaNo;

namespace PanelControl
{
    /// <summary>
    /// Asks again for the web-service login and password when the stored ones are missing or
    /// refused. OK stores the login (and the password when it is to be remembered) and hands the
    /// password back in Tag.
    /// </summary>
    public class LoginPasswdWebAccount : Form
    {
        public Label label1;
        public Label label4;
        public Label label5;
        public TextBox LoginBox;
        public TextBox PasswordBox;
        public CheckBox LoginPassword_Remember;
        public Button OK;
        public Button Anuluj;

        public LoginPasswdWebAccount(Multilangue tekstyopisow)
        {
            label1 = new Label();
            label4 = new Label();
            label5 = new Label();
            LoginBox = new TextBox();
            PasswordBox = new TextBox();
            LoginPassword_Remember = new CheckBox();
            OK = new Button();
            Anuluj = new Button();
            label1.Text = tekstyopisow.sync_Login_do_serwisu_www_archispace_pl;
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
            PasswordBox.UseSystemPasswordChar = true;
            LoginPassword_Remember.Text = tekstyopisow.sync_Zapamietaj_hasło;
            LoginPassword_Remember.Location = new Point(120, 96);
            LoginPassword_Remember.Size = new Size(228, 20);
            OK.Text = tekstyopisow.app_ok;
            OK.Location = new Point(192, 126);
            OK.Click += OK_Click;
            Anuluj.Text = tekstyopisow.app_anuluj;
            Anuluj.Location = new Point(273, 126);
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

            string pass = "";
            string login = "";
            bool remember = false;
            new Rejestr().GetLoginPassRejestr(ref pass, ref login, ref remember);
            LoginBox.Text = login;
            LoginPassword_Remember.Checked = remember;
        }

        private void OK_Click(object sender, System.EventArgs e)
        {
            string login = LoginBox.Text;
            string pass = LoginPassword_Remember.Checked ? PasswordBox.Text : "";
            new Rejestr().SetLoginPassRejestr(ref pass, ref login, LoginPassword_Remember.Checked);
            Tag = PasswordBox.Text;
            DialogResult = DialogResult.OK;
        }
    }
}
