namespace Eksplorer
{
    partial class SearchPanel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.CBPlatform = new System.Windows.Forms.ComboBox();
            this.CBVersion = new System.Windows.Forms.ComboBox();
            this.CBTyp = new System.Windows.Forms.ComboBox();
            this.Des1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.CBMath = new System.Windows.Forms.ComboBox();
            this.LB = new System.Windows.Forms.ListView();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.panel2 = new System.Windows.Forms.Panel();
            this.SearchButton = new System.Windows.Forms.Button();
            this.SzukanaFraza = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // CBPlatform
            // 
            this.CBPlatform.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.CBPlatform.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBPlatform.DropDownWidth = 200;
            this.CBPlatform.FormattingEnabled = true;
            this.CBPlatform.Location = new System.Drawing.Point(3, 3);
            this.CBPlatform.Name = "CBPlatform";
            this.CBPlatform.Size = new System.Drawing.Size(100, 21);
            this.CBPlatform.TabIndex = 0;
            this.CBPlatform.SelectedIndexChanged += new System.EventHandler(this.CBPlatform_SelectedIndexChanged);
            // 
            // CBVersion
            // 
            this.CBVersion.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.CBVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBVersion.DropDownWidth = 200;
            this.CBVersion.FormattingEnabled = true;
            this.CBVersion.Location = new System.Drawing.Point(3, 30);
            this.CBVersion.Name = "CBVersion";
            this.CBVersion.Size = new System.Drawing.Size(100, 21);
            this.CBVersion.TabIndex = 1;
            this.CBVersion.SelectedIndexChanged += new System.EventHandler(this.CBVersion_SelectedIndexChanged);
            // 
            // CBTyp
            // 
            this.CBTyp.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.CBTyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBTyp.DropDownWidth = 200;
            this.CBTyp.FormattingEnabled = true;
            this.CBTyp.Location = new System.Drawing.Point(109, 30);
            this.CBTyp.Name = "CBTyp";
            this.CBTyp.Size = new System.Drawing.Size(100, 21);
            this.CBTyp.TabIndex = 5;
            // 
            // Des1
            // 
            this.Des1.AutoSize = true;
            this.Des1.Dock = System.Windows.Forms.DockStyle.Top;
            this.Des1.Location = new System.Drawing.Point(0, 0);
            this.Des1.Name = "Des1";
            this.Des1.Size = new System.Drawing.Size(0, 13);
            this.Des1.TabIndex = 10;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.Des1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 34);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(248, 27);
            this.panel1.TabIndex = 13;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.CBPlatform);
            this.flowLayoutPanel1.Controls.Add(this.CBMath);
            this.flowLayoutPanel1.Controls.Add(this.CBVersion);
            this.flowLayoutPanel1.Controls.Add(this.CBTyp);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(32, 165);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(248, 55);
            this.flowLayoutPanel1.TabIndex = 12;
            this.flowLayoutPanel1.Visible = false;
            // 
            // CBMath
            // 
            this.CBMath.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.CBMath.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBMath.DropDownWidth = 11;
            this.CBMath.FormattingEnabled = true;
            this.CBMath.Items.AddRange(new object[] {
            "<=",
            "=",
            ">="});
            this.CBMath.Location = new System.Drawing.Point(109, 3);
            this.CBMath.Name = "CBMath";
            this.CBMath.Size = new System.Drawing.Size(38, 21);
            this.CBMath.TabIndex = 11;
            this.CBMath.EnabledChanged += new System.EventHandler(this.CBMath_EnabledChanged);
            // 
            // LB
            // 
            this.LB.BackColor = System.Drawing.Color.WhiteSmoke;
            this.LB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.LB.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5});
            this.LB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LB.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.LB.Location = new System.Drawing.Point(1, 23);
            this.LB.MultiSelect = false;
            this.LB.Name = "LB";
            this.LB.Size = new System.Drawing.Size(246, 204);
            this.LB.TabIndex = 14;
            this.LB.UseCompatibleStateImageBehavior = false;
            this.LB.View = System.Windows.Forms.View.Details;
            this.LB.SizeChanged += new System.EventHandler(this.LB_SizeChanged);
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "ewrt";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel2.Controls.Add(this.SearchButton);
            this.panel2.Controls.Add(this.SzukanaFraza);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(248, 34);
            this.panel2.TabIndex = 15;
            // 
            // SearchButton
            // 
            this.SearchButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SearchButton.Image = global::AP2.Properties.Resources.view;
            this.SearchButton.Location = new System.Drawing.Point(208, 7);
            this.SearchButton.Name = "SearchButton";
            this.SearchButton.Size = new System.Drawing.Size(35, 23);
            this.SearchButton.TabIndex = 3;
            this.SearchButton.UseVisualStyleBackColor = true;
            this.SearchButton.Click += new System.EventHandler(this.SearchButton_Click);
            // 
            // SzukanaFraza
            // 
            this.SzukanaFraza.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.SzukanaFraza.Location = new System.Drawing.Point(5, 7);
            this.SzukanaFraza.Name = "SzukanaFraza";
            this.SzukanaFraza.Size = new System.Drawing.Size(197, 20);
            this.SzukanaFraza.TabIndex = 2;
            this.SzukanaFraza.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SzukanaFraza_KeyUp);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(163)))), ((int)(((byte)(228)))));
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(1, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(246, 23);
            this.label1.TabIndex = 16;
            this.label1.Text = "Wyniki wyszukiwania";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(163)))), ((int)(((byte)(228)))));
            this.panel3.Controls.Add(this.LB);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 61);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(1, 0, 1, 1);
            this.panel3.Size = new System.Drawing.Size(248, 228);
            this.panel3.TabIndex = 17;
            // 
            // SearchPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SearchPanel";
            this.Size = new System.Drawing.Size(248, 289);
            this.Load += new System.EventHandler(this.SearchPanel_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.SearchPanel_Paint);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        public System.Windows.Forms.ComboBox CBPlatform;
        public System.Windows.Forms.ComboBox CBVersion;
        public System.Windows.Forms.ComboBox CBTyp;
        private System.Windows.Forms.Label Des1;
        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.ListView LB;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        public System.Windows.Forms.ComboBox CBMath;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button SearchButton;
        private System.Windows.Forms.TextBox SzukanaFraza;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel3;
    }
}
