namespace OstatnioUzywane {
    partial class PAA_Panel_OstatnioUzywane {
        /// <summary> 
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta składników

        /// <summary> 
        /// Metoda wymagana przez Projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PAA_Panel_OstatnioUzywane));
            this.LastUsedFlowPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.BlokujOkno = new System.Windows.Forms.Button();
            this.Ikony = new System.Windows.Forms.ImageList(this.components);
            this.OU_MenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemShowGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAddToFavourites = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDeleteAll = new System.Windows.Forms.ToolStripMenuItem();
            this.OU_MenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // LastUsedFlowPanel
            // 
            this.LastUsedFlowPanel.AutoScroll = true;
            this.LastUsedFlowPanel.AutoScrollMinSize = new System.Drawing.Size(5, 0);
            this.LastUsedFlowPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.LastUsedFlowPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LastUsedFlowPanel.Location = new System.Drawing.Point(1, 1);
            this.LastUsedFlowPanel.Margin = new System.Windows.Forms.Padding(10);
            this.LastUsedFlowPanel.Name = "LastUsedFlowPanel";
            this.LastUsedFlowPanel.Size = new System.Drawing.Size(590, 71);
            this.LastUsedFlowPanel.TabIndex = 6;
            this.LastUsedFlowPanel.WrapContents = false;
            // 
            // BlokujOkno
            // 
            this.BlokujOkno.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BlokujOkno.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.BlokujOkno.Dock = System.Windows.Forms.DockStyle.Right;
            this.BlokujOkno.ImageIndex = 1;
            this.BlokujOkno.ImageList = this.Ikony;
            this.BlokujOkno.Location = new System.Drawing.Point(591, 1);
            this.BlokujOkno.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.BlokujOkno.Name = "BlokujOkno";
            this.BlokujOkno.Size = new System.Drawing.Size(50, 71);
            this.BlokujOkno.TabIndex = 7;
            this.BlokujOkno.UseVisualStyleBackColor = false;
            this.BlokujOkno.Click += new System.EventHandler(this.BlokujOkno_Click);
            // 
            // Ikony
            // 
            this.Ikony.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("Ikony.ImageStream")));
            this.Ikony.TransparentColor = System.Drawing.Color.Transparent;
            this.Ikony.Images.SetKeyName(0, "ikona2_06.png");
            this.Ikony.Images.SetKeyName(1, "ikona1_06.png");
            this.Ikony.Images.SetKeyName(2, "arrow_left_blue.png");
            this.Ikony.Images.SetKeyName(3, "arrow_right_blue.png");
            this.Ikony.Images.SetKeyName(4, "delete2.png");
            this.Ikony.Images.SetKeyName(5, "navigate_down2.png");
            this.Ikony.Images.SetKeyName(6, "navigate_up2.png");
            // 
            // OU_MenuStrip
            // 
            this.OU_MenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemShowGroup,
            this.toolStripMenuItemAddToFavourites,
            this.toolStripMenuItemDelete,
            this.toolStripMenuItemDeleteAll});
            this.OU_MenuStrip.Name = "ContextMenu";
            this.OU_MenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.OU_MenuStrip.Size = new System.Drawing.Size(183, 92);
            // 
            // toolStripMenuItemShowGroup
            // 
            this.toolStripMenuItemShowGroup.Image = global::AP2.Properties.Resources.folder_blue;
            this.toolStripMenuItemShowGroup.Name = "toolStripMenuItemShowGroup";
            this.toolStripMenuItemShowGroup.Size = new System.Drawing.Size(182, 22);
            this.toolStripMenuItemShowGroup.Text = "Pokaż grupę";
            this.toolStripMenuItemShowGroup.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // toolStripMenuItemAddToFavourites
            // 
            this.toolStripMenuItemAddToFavourites.Image = global::AP2.Properties.Resources.notebook_add;
            this.toolStripMenuItemAddToFavourites.Name = "toolStripMenuItemAddToFavourites";
            this.toolStripMenuItemAddToFavourites.Size = new System.Drawing.Size(182, 22);
            this.toolStripMenuItemAddToFavourites.Text = "Dodaj do ulubionych";
            this.toolStripMenuItemAddToFavourites.Visible = false;
            // 
            // toolStripMenuItemDelete
            // 
            this.toolStripMenuItemDelete.Image = global::AP2.Properties.Resources.notebook_delete1;
            this.toolStripMenuItemDelete.Name = "toolStripMenuItemDelete";
            this.toolStripMenuItemDelete.Size = new System.Drawing.Size(182, 22);
            this.toolStripMenuItemDelete.Text = "Usuń";
            this.toolStripMenuItemDelete.Click += new System.EventHandler(this.usuńToolStripMenuItem1_Click);
            // 
            // toolStripMenuItemDeleteAll
            // 
            this.toolStripMenuItemDeleteAll.Image = global::AP2.Properties.Resources.notebook_delete;
            this.toolStripMenuItemDeleteAll.Name = "toolStripMenuItemDeleteAll";
            this.toolStripMenuItemDeleteAll.Size = new System.Drawing.Size(182, 22);
            this.toolStripMenuItemDeleteAll.Text = "Usuń wszystkie";
            this.toolStripMenuItemDeleteAll.Click += new System.EventHandler(this.usuńWszystkieToolStripMenuItem_Click);
            // 
            // PAA_Panel_OstatnioUzywane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.LastUsedFlowPanel);
            this.Controls.Add(this.BlokujOkno);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PAA_Panel_OstatnioUzywane";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(642, 73);
            this.SizeChanged += new System.EventHandler(this.PAA_Panel_OstatnioUzywane_SizeChanged);
            this.OU_MenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel LastUsedFlowPanel;
        private System.Windows.Forms.ImageList Ikony;
        private System.Windows.Forms.ContextMenuStrip OU_MenuStrip;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemShowGroup;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAddToFavourites;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDelete;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDeleteAll;
        public System.Windows.Forms.Button BlokujOkno;
    }
}
