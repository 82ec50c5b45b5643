using System.Drawing;
using System.Windows.Forms;

namespace OstatnioUzywane
{
    /// <summary>
    /// The hover preview of a recent item: its picture above its label, in a borderless window.
    /// </summary>
    public class ToolTipLargeWindow : Form
    {
        public Label label1;
        public PictureBox pictureBox1;

        public ToolTipLargeWindow()
        {
            label1 = new Label();
            pictureBox1 = new PictureBox();
            label1.Dock = DockStyle.Bottom;
            label1.Height = 30;
            pictureBox1.Dock = DockStyle.Fill;
            pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
            Controls.Add(pictureBox1);
            Controls.Add(label1);
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            BackColor = Color.White;
        }
    }
}
