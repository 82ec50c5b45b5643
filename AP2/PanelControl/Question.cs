/*
 * A fixed modal yes/no dialog about a new program version with a "don't remind" checkbox. Both
 * buttons close it through their preset DialogResult, and no code here handles a click. The caller
 * acts on the returned result and reads chbInfo afterwards.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PanelControl
{
    /// <summary>
    /// Offers a newer version of the program: OK runs the updater; chbInfo asks not to be
    /// reminded of this version again.
    /// </summary>
    public class Question : Form
    {
        public Label label1;
        /// <summary>
        /// chbInfo is independent of the button pressed, so Cancel with the box ticked can also be
        /// read as "don't remind".
        /// </summary>
        public CheckBox chbInfo;
        public Button OK;
        public Button Anuluj;

        public Question()
        {
            label1 = new Label();
            chbInfo = new CheckBox();
            OK = new Button();
            Anuluj = new Button();
            label1.Text = "Dostępna jest nowa wersja programu. Czy chcesz ją teraz zainstalować?";
            label1.Location = new Point(12, 12);
            label1.Size = new Size(336, 40);
            chbInfo.Text = "Nie przypominaj o tej wersji";
            chbInfo.Location = new Point(12, 58);
            chbInfo.Size = new Size(336, 20);
            OK.Text = "Ok";
            OK.Location = new Point(192, 88);
            // OK and Cancel close the form without handlers, and Enter or Escape trigger them
            // through AcceptButton and CancelButton.
            OK.DialogResult = DialogResult.OK;
            Anuluj.Text = "Anuluj";
            Anuluj.Location = new Point(273, 88);
            Anuluj.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { label1, chbInfo, OK, Anuluj });
            AcceptButton = OK;
            CancelButton = Anuluj;
            Text = "SYMEZA Archispace Assistant";
            // A client height of 122 fits the default 23-pixel buttons set at y 88, which end at
            // 111.
            ClientSize = new Size(360, 122);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
        }
    }
}
