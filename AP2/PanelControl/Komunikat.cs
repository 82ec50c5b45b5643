/*
 * A fixed-size dialog that shows a centred message above an OK button. CoNowego derives from it
 * and fills label1.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PanelControl
{
    /// <summary>
    /// A message (label1) with an OK button.
    /// </summary>
    public class Komunikat : Form
    {
        public Label label1;
        public Button OK;

        public Komunikat()
        {
            label1 = new Label();
            OK = new Button();
            label1.Dock = DockStyle.Fill;
            label1.TextAlign = ContentAlignment.MiddleCenter;
            OK.Text = "Ok";
            OK.Dock = DockStyle.Bottom;
            // OK closes a modal ShowDialog with DialogResult.OK and needs no click handler, and
            // AcceptButton lets Enter do the same.
            OK.DialogResult = DialogResult.OK;
            // The label is added first, so the bottom-docked OK is laid out first and the label
            // fills only the space above it.
            Controls.Add(label1);
            Controls.Add(OK);
            AcceptButton = OK;
            Text = "SYMEZA Archispace Assistant";
            ClientSize = new Size(360, 120);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
        }
    }
}
