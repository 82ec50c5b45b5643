/*
 * Shows the image file whose path is stored in pictureBox1.Tag inside a scrolling panel, above a
 * bottom bar with a fit button, an actual-size button and a zoom slider. Each rescale reloads the
 * file from disk and draws a new Bitmap whose longer side equals the shorter side of a target
 * area. It puts that bitmap in the picture box and disposes the bitmap it replaces. Form resizes
 * and the fit button call FullWindow_Click, the slider's Scroll event calls PrzeskalujII, and
 * without a path in Tag the try-wrapped methods change nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using AP2.Properties;
namespace MidaNo
{
    public class PreviewWindowForm : Form
    {
        private Panel panel1;
        private Panel panel2;
        private TrackBar trackBar1;
        private Button OryginalSize;
        private Button FullWindow;
        public PictureBox pictureBox1;
        private bool MouseButtonPressed;
        private Point MousePoint;

        public PreviewWindowForm()
        {
            InitializeComponent();
        }
        private void PreviewWindowForm_Resize(object sender, EventArgs e)
        {
        }
        private void PreviewWindowForm_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Moves focus to the zoom slider so that keyboard steps go to it and raise its Scroll
        /// event.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            trackBar1.Select();
        }
        /// <summary>
        /// panel2 fills the form with AutoScroll, so a picture box larger than the panel gets
        /// scroll bars. The slider runs from 0 to 300 and starts at 150, and only its Scroll event
        /// is bound to the zoom handler.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(PreviewWindowForm));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.FullWindow = new System.Windows.Forms.Button();
            this.OryginalSize = new System.Windows.Forms.Button();
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.panel2 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(502, 287);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(0, 163, 228);
            this.panel1.Controls.Add(this.FullWindow);
            this.panel1.Controls.Add(this.OryginalSize);
            this.panel1.Controls.Add(this.trackBar1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(3, 613);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(2);
            this.panel1.Size = new System.Drawing.Size(686, 50);
            this.panel1.TabIndex = 3;
            // 
            // FullWindow
            // 
            this.FullWindow.Image = global::AP2.Properties.Resources.fit_to_size1;
            this.FullWindow.Location = new System.Drawing.Point(167, 7);
            this.FullWindow.Name = "FullWindow";
            this.FullWindow.Size = new System.Drawing.Size(60, 36);
            this.FullWindow.TabIndex = 7;
            this.FullWindow.UseVisualStyleBackColor = true;
            this.FullWindow.Click += new System.EventHandler(this.FullWindow_Click);
            // 
            // OryginalSize
            // 
            this.OryginalSize.Image = global::AP2.Properties.Resources.view_1_1;
            this.OryginalSize.Location = new System.Drawing.Point(248, 7);
            this.OryginalSize.Name = "OryginalSize";
            this.OryginalSize.Size = new System.Drawing.Size(60, 36);
            this.OryginalSize.TabIndex = 5;
            this.OryginalSize.UseVisualStyleBackColor = true;
            this.OryginalSize.Click += new System.EventHandler(this.OryginalSize_Click);
            // 
            // trackBar1
            // 
            this.trackBar1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.trackBar1.BackColor = System.Drawing.Color.FromArgb(0, 163, 228);
            this.trackBar1.LargeChange = 10;
            this.trackBar1.Location = new System.Drawing.Point(329, 3);
            this.trackBar1.Maximum = 300;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Size = new System.Drawing.Size(191, 45);
            this.trackBar1.TabIndex = 4;
            this.trackBar1.TickFrequency = 25;
            this.trackBar1.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trackBar1.Value = 150;
            this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_ValueChanged);
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel2.Controls.Add(this.pictureBox1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(686, 610);
            this.panel2.TabIndex = 4;
            // 
            // PreviewWindowForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(692, 666);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(700, 700);
            this.Name = "PreviewWindowForm";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.PreviewWindowForm_Load);
            this.Resize += new System.EventHandler(this.PreviewWindowForm_Resize_1);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void pictureBox1_Click_1(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Zooms the picture box to trackBar1.Value percent of panel2's size and then tries to
        /// restore or centre the scroll position.
        /// </summary>
        public void PrzeskalujII()
        {
            try
            {
                // Saves each scroll position as a fraction of its maximum before the resize; a
                // maximum of 0 gives NaN rather than an exception, because the division is in
                // double.
                int valV = panel2.VerticalScroll.Value;
                int maxV = panel2.VerticalScroll.Maximum;
                double procenV = (double)valV / (double)maxV;
                int valH = panel2.HorizontalScroll.Value;
                int maxH = panel2.HorizontalScroll.Maximum;
                double procenH = (double)valH / (double)maxH;
                // Records whether any scroll bar was visible beforehand, so that the code can tell
                // when the resize makes scroll bars appear for the first time.
                bool scrollVisible = panel2.VerticalScroll.Visible;
                if (!scrollVisible)
                {
                    scrollVisible = panel2.HorizontalScroll.Visible;
                }
                string imagePath = (string)pictureBox1.Tag;
                FileInfo f1 = new FileInfo(imagePath);

                if (f1.Exists)
                {
                    Image img1 = Image.FromFile(imagePath);
                    // For example, slider 150 and panel 686x610 give a target of 1029x915, and
                    // minScale is 915. A 2000x1000 image then gets proporcja 0.4575 and becomes a
                    // 915x457 bitmap.
                    double procen = trackBar1.Value / 100.0;
                    Size nowyRozmiar = new Size((int)(panel2.Width * procen), (int)(panel2.Height * procen));
                    double minScale = Math.Min(nowyRozmiar.Width, nowyRozmiar.Height);
                    double maxSzerWys = Math.Max(img1.Width, img1.Height);
                    double proporcja = minScale / maxSzerWys;
                    try
                    {
                        Size newSize = new Size((int)(img1.Width * proporcja), (int)(img1.Height * proporcja));
                        Bitmap obrazek1 = new Bitmap(img1, newSize);
                        pictureBox1.Size = nowyRozmiar;
                        // The old image is disposed only after the new one is assigned, so the
                        // picture box never holds a disposed image.
                        Image poprzedni = pictureBox1.Image;
                        pictureBox1.Image = obrazek1;
                        if (poprzedni != null) poprzedni.Dispose();
                        pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
                        // When the zoomed box is narrower than the panel, it is stretched to the
                        // panel so that CenterImage keeps the bitmap in the middle.
                        if (pictureBox1.Size.Width < panel2.Width | pictureBox1.Size.Width < panel2.Width)
                        {
                            pictureBox1.Size = panel2.Size;
                            pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
                        }
                        // If scroll bars have just appeared, both positions jump forward by half
                        // their maximum. Otherwise each moves by its current value times the saved
                        // fraction. A value outside the scroll range throws, and the empty catch
                        // ends the step.
                        if ((!scrollVisible) & (panel2.VerticalScroll.Visible | panel2.HorizontalScroll.Visible))
                        {
                            panel2.VerticalScroll.Value = panel2.VerticalScroll.Value + (int)(panel2.VerticalScroll.Maximum * 0.5);
                            panel2.HorizontalScroll.Value = panel2.HorizontalScroll.Value + (int)(panel2.HorizontalScroll.Maximum * 0.5);

                        }
                        else
                        {
                            panel2.VerticalScroll.Value = panel2.VerticalScroll.Value + (int)(panel2.VerticalScroll.Value * procenV);
                            panel2.HorizontalScroll.Value = panel2.HorizontalScroll.Value + (int)(panel2.HorizontalScroll.Value * procenH);
                        }
                    }
                    catch { }
                    // The bitmap built from img1 holds its own pixels, so the loaded file image
                    // can be released here.
                    img1.Dispose();
                }
            }
            catch { }

        }
        /// <summary>
        /// Fits the image into panel2's client area like FullWindow_Click, but a stretched box uses
        /// SizeMode Normal, so the bitmap sits at the top-left. For example, 686x610 and an 800x400
        /// image give 610/800 = 0.7625, a 610x305 bitmap.
        /// </summary>
        public void Przeskaluj()
        {
            try
            {
                string imagePath = (string)pictureBox1.Tag;
                FileInfo f1 = new FileInfo(imagePath);
                if (f1.Exists)
                {
                    Image image1 = Image.FromFile(imagePath);
                    Size rozmiarPanelu = panel2.ClientSize;
                    double minScale = Math.Min(rozmiarPanelu.Width, rozmiarPanelu.Height);
                    double maxSzerWys = Math.Max(image1.Width, image1.Height);
                    double proporcja = minScale / maxSzerWys;
                    try
                    {
                        Size newSize = new Size((int)(image1.Width * proporcja), (int)(image1.Height * proporcja));
                        Bitmap bitmap1 = new Bitmap(image1, newSize);
                        Image poprzedni = pictureBox1.Image;
                        pictureBox1.Image = bitmap1;
                        if (poprzedni != null) poprzedni.Dispose();
                        pictureBox1.Size = pictureBox1.Image.Size;
                        pictureBox1.Image = bitmap1;
                        if (pictureBox1.Size.Width < panel2.Width | pictureBox1.Size.Width < panel2.Width)
                        {
                            pictureBox1.Size = panel2.Size;
                            pictureBox1.SizeMode = PictureBoxSizeMode.Normal;
                        }
                    }
                    catch { }
                    image1.Dispose();
                }
            }
            catch { }
        }
        private void trackBar1_ValueChanged(object sender, EventArgs e)
        {
            PrzeskalujII();
        }
        /// <summary>
        /// Images wider or taller than 1000 pixels go through the zoom path at the current slider
        /// value, and smaller ones are fitted to the panel.
        /// </summary>
        private void OryginalSize_Click(object sender, EventArgs e)
        {
            string imagePath = (string)pictureBox1.Tag;
            FileInfo f1 = new FileInfo(imagePath);
            if (f1.Exists)
            {
                Image img1 = Image.FromFile(imagePath);
                if (img1.Width > 1000 | img1.Height > 1000)
                {
                    PrzeskalujII();
                }
                else
                {
                    FullWindow_Click(null, null);
                }
                img1.Dispose();
                pictureBox1.Size = pictureBox1.Image.Size;
                if (pictureBox1.Size.Width < panel2.Width | pictureBox1.Size.Width < panel2.Width)
                {
                    pictureBox1.Size = panel2.Size;
                }
                // Setting Value in code does not raise TrackBar.Scroll, so the slider returns to
                // 150 without another rescale.
                trackBar1.Value = trackBar1.Maximum / 2;
            }
        }
        /// <summary>
        /// Fitting the longer image side to the shorter panel side keeps both dimensions within the
        /// panel. Resize and OryginalSize_Click also call this method with null arguments.
        /// </summary>
        public void FullWindow_Click(object sender, EventArgs e)
        {
            try
            {
                string imagePath = (string)pictureBox1.Tag;
                FileInfo f1 = new FileInfo(imagePath);
                if (f1.Exists)
                {
                    Image image1 = Image.FromFile(imagePath);
                    Size rozmiarPanelu = panel2.ClientSize;
                    double minScale = Math.Min(rozmiarPanelu.Width, rozmiarPanelu.Height);
                    double maxSzerWys = Math.Max(image1.Width, image1.Height);
                    double proporcja = minScale / maxSzerWys;
                    try
                    {
                        Bitmap bitmap1 = new Bitmap(image1, new Size((int)(image1.Width * proporcja), (int)(image1.Height * proporcja)));
                        Image poprzedni = pictureBox1.Image;
                        pictureBox1.Image = bitmap1;                        
                        if (poprzedni != null) poprzedni.Dispose();
                        pictureBox1.Image = bitmap1;
                        pictureBox1.Size = pictureBox1.Image.Size;
                        if (pictureBox1.Size.Width < panel2.Width | pictureBox1.Size.Width < panel2.Width)
                        {
                            pictureBox1.Size = panel2.Size;
                            pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
                        }
                    }
                    catch { }
                    image1.Dispose();
                }
            }
            catch { }
        }
        /// <summary>
        /// Every resize refits the image to the panel, which drops the zoom level while the slider
        /// keeps its value.
        /// </summary>
        private void PreviewWindowForm_Resize_1(object sender, EventArgs e)
        {
            FullWindow_Click(null, null);
        }
        /// <summary>
        /// Records that a button is down and where, in picture box coordinates.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            MouseButtonPressed = true;
            MousePoint = new Point(e.X, e.Y);
        }
    }
}
