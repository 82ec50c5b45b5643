using System.Drawing;
using System.Windows.Forms;

namespace Wyswietlanie
{
    /// <summary>
    /// A slot of the recent-items strip: the item's thumbnail (PiBo), its label (ToolTipText),
    /// the path of its preview image (ImageKey) and its data (ArrText, as ListViewButton's).
    /// </summary>
    public class LastViewButton : UserControl
    {
        public string[] ArrText;
        public PictureBox PiBo;
        public string ToolTipText = "";
        public string ImageKey;

        public LastViewButton()
        {
            PiBo = new PictureBox();
            Size = new Size(48, 48);
            Margin = new Padding(1);
            BackColor = Color.White;
            PiBo.Dock = DockStyle.Fill;
            Controls.Add(PiBo);
        }
    }
}
