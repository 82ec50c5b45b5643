using System.Drawing;
using System.Windows.Forms;

namespace MidaNo
{
    /// <summary>
    /// The "what's new" notice: the given title and the program version, with an OK button.
    /// </summary>
    public class CoNowego : Form
    {
        public Label label1;
        public Button OK;

        public CoNowego(string tytul)
        {
            label1 = new Label();
            OK = new Button();
            Text = tytul;
            label1.Text = tytul + "\n\n" + Application.ProductName + " " + Application.ProductVersion;
            label1.Dock = DockStyle.Fill;
            label1.TextAlign = ContentAlignment.MiddleCenter;
            OK.Text = "Ok";
            OK.Dock = DockStyle.Bottom;
            OK.DialogResult = DialogResult.OK;
            Controls.Add(label1);
            Controls.Add(OK);
            AcceptButton = OK;
            ClientSize = new Size(360, 160);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
        }
    }
}
