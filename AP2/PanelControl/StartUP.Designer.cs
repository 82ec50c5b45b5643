using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PanelControl
{
    public class StartUP : Form
    {
        private IContainer components;

        public StartUP()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartUP));
            this.SuspendLayout();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = global::AP2.Properties.Resources.ekran_powitalny2;
            this.ClientSize = new System.Drawing.Size(497, 306);
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "StartUP";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Archispace Assistant";
            this.TopMost = true;
            this.ResumeLayout(false);

        }
    }
}
