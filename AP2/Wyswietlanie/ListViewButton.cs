using System.Drawing;
using System.Windows.Forms;

namespace Wyswietlanie
{
    /// <summary>
    /// A thumbnail button: the picture (PiBo) above its caption (TeBo). ArrText carries the
    /// item's data for the handlers (see Preview.CreateImageButtons for the slots).
    /// </summary>
    public class ListViewButton : UserControl
    {
        public string[] ArrText;
        public PictureBox PiBo;
        public Label TeBo;

        public ListViewButton()
        {
            PiBo = new PictureBox();
            TeBo = new Label();
            Size = new Size(102, 122);
            BackColor = Color.White;
            PiBo.Location = new Point(1, 1);
            PiBo.Size = new Size(100, 100);
            PiBo.SizeMode = PictureBoxSizeMode.Zoom;
            TeBo.Dock = DockStyle.Bottom;
            TeBo.Height = 20;
            TeBo.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(PiBo);
            Controls.Add(TeBo);
        }
    }
}
