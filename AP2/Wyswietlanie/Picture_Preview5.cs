using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Wyswietlanie
{
    /// <summary>
    /// The preview under the content tabs: a picture with a caption line below it.
    /// </summary>
    public class Picture_Preview5 : UserControl
    {
        public PictureBox pictureBox1;
        public Label label1;

        public Picture_Preview5()
        {
            pictureBox1 = new PictureBox();
            label1 = new Label();
            pictureBox1.Dock = DockStyle.Fill;
            pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox1.BackColor = Color.White;
            label1.Dock = DockStyle.Bottom;
            label1.Height = 20;
            label1.ForeColor = Color.White;
            label1.TextAlign = ContentAlignment.MiddleLeft;
            Controls.Add(pictureBox1);
            Controls.Add(label1);
        }

        /// <summary>
        /// Shows the image file; it is read into memory so the file stays free. A missing or
        /// unreadable file clears the picture.
        /// </summary>
        public void SetImage(string path)
        {
            Image old = pictureBox1.Image;
            pictureBox1.Image = null;
            if (old != null)
            {
                old.Dispose();
            }
            if (path != null && File.Exists(path))
            {
                try
                {
                    using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(path)))
                    {
                        pictureBox1.Image = new Bitmap(Image.FromStream(ms));
                    }
                }
                catch
                {
                }
            }
        }

        public void SetText(string text)
        {
            label1.Text = text;
        }
    }
}
