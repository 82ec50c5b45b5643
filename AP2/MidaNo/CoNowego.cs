using System.Drawing;
using System.Windows.Forms;

namespace MidaNo
{
    /// <summary>
    /// The "what's new" notice: the message dialog with the given title and the program version.
    /// </summary>
    public class CoNowego : PanelControl.Komunikat
    {
        public CoNowego(string tytul)
        {
            Text = tytul;
            label1.Text = tytul + "\n\n" + Application.ProductName + " " + Application.ProductVersion;
            ClientSize = new Size(360, 160);
        }
    }
}
