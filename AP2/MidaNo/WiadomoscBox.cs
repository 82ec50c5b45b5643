/*
 * Shows a fixed-size dialog with a centered label above an OK button and an optional Anuluj
 * button. The label and buttons are public fields, so their text and visibility can be set before
 * showing. On load it positions the buttons and takes their captions from the Multilangue object
 * given to the constructor; either click sets DialogResult and closes.
 */
using MidaNo;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MidaNo
{
    public class WiadomoscBox : Form
    {
        public WiadomoscBox(Multilangue tekstyop)
        {
            tekstyopisow = tekstyop;
            InitializeComponent();
        }

        private void WiadomoscBox_Load(object sender, EventArgs e)
        {
            // With both buttons shown they sit side by side; otherwise OK alone moves to x=116, so
            // its 75-pixel width spans 116–191 and centers it in the 306-pixel client area.
            if (Anuluj.Visible)
            {
                OK.Location = new Point(74, 72);
                Anuluj.Location = new Point(157, 72);
            }
            else
            {
                OK.Location = new Point(116, 72);
            }
            // These captions replace the designer's "Ok" and "Anuluj" texts each time the form
            // loads.
            OK.Text = tekstyopisow.app_ok;
            Anuluj.Text = tekstyopisow.app_anuluj;
        }

        private void OK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void Anuluj_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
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
            var componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(WiadomoscBox));
            OK = new Button();
            Anuluj = new Button();
            label1 = new Label();
            SuspendLayout();
            OK.Location = new Point(74, 72);
            OK.Name = "OK";
            OK.Size = new Size(75, 23);
            OK.TabIndex = 0;
            OK.Text = "Ok";
            OK.UseVisualStyleBackColor = true;
            OK.Click += OK_Click;
            Anuluj.DialogResult = DialogResult.Cancel;
            Anuluj.Location = new Point(157, 72);
            Anuluj.Name = "Anuluj";
            Anuluj.Size = new Size(75, 23);
            Anuluj.TabIndex = 1;
            Anuluj.Text = "Anuluj";
            Anuluj.UseVisualStyleBackColor = true;
            Anuluj.Click += Anuluj_Click;
            label1.Dock = DockStyle.Top;
            label1.Location = new Point(0, 0);
            label1.Name = "label1";
            label1.Size = new Size(306, 65);
            label1.TabIndex = 2;
            label1.Text = "label1";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            AcceptButton = OK;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.WhiteSmoke;
            CancelButton = Anuluj;
            ClientSize = new Size(306, 105);
            Controls.Add(label1);
            Controls.Add(Anuluj);
            Controls.Add(OK);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
            Name = "WiadomoscBox";
            StartPosition = FormStartPosition.CenterParent;
            Text = "SYMEZA Archispace Assistant";
            Load += WiadomoscBox_Load;
            ResumeLayout(false);
        }

        private Multilangue tekstyopisow;

        private IContainer components;

        public Label label1;

        public Button OK;

        public Button Anuluj;
    }
}
