using System.Windows.Forms;
using MidaNo;

namespace PanelControl
{
    /// <summary>
    /// Asks again for the web-service login and password when the stored ones are missing or
    /// refused: the first-sync dialog with the program's texts and the stored login. OK stores the
    /// login (and the password when it is to be remembered) and hands the password back in Tag.
    /// </summary>
    public class LoginPasswdWebAccount : KreatorSynchronizacji
    {
        public LoginPasswdWebAccount(Multilangue tekstyopisow)
        {
            label1.Text = tekstyopisow.sync_Login_do_serwisu_www_archispace_pl;
            LoginPassword_Remember.Text = tekstyopisow.sync_Zapamietaj_hasło;
            OK.Text = tekstyopisow.app_ok;
            Anuluj.Text = tekstyopisow.app_anuluj;

            string pass = "";
            string login = "";
            bool remember = false;
            new Rejestr().GetLoginPassRejestr(ref pass, ref login, ref remember);
            LoginBox.Text = login;
            LoginPassword_Remember.Checked = remember;
        }

        protected override void OK_Click(object sender, System.EventArgs e)
        {
            string login = LoginBox.Text;
            string pass = LoginPassword_Remember.Checked ? PasswordBox.Text : "";
            new Rejestr().SetLoginPassRejestr(ref pass, ref login, LoginPassword_Remember.Checked);
            Tag = PasswordBox.Text;
            DialogResult = DialogResult.OK;
        }
    }
}
