namespace Eksplorer
{
    partial class PanelExplorer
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl1 = new FlatTabControl.FlatTabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.TR_View = new System.Windows.Forms.TreeView();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.TR_View_Ulubione = new System.Windows.Forms.TreeView();
            this.Ulubione_ToolStrip = new System.Windows.Forms.ToolStrip();
            this.Ulubione_NewFolder = new System.Windows.Forms.ToolStripButton();
            this.Ulubione_DelFolder = new System.Windows.Forms.ToolStripButton();
            this.TRV_Menu_Right = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.zwińToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMI_AddToUlubione = new System.Windows.Forms.ToolStripMenuItem();
            this.pokażWGarbelioplToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenu_Ulubione = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.zwińToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.usuńToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.dodajToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.werwToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.Ulubione_ToolStrip.SuspendLayout();
            this.TRV_Menu_Right.SuspendLayout();
            this.ContextMenu_Ulubione.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.myBackColor = System.Drawing.Color.WhiteSmoke;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(246, 200);
            this.tabControl1.TabIndex = 10;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPage3.Controls.Add(this.TR_View);
            this.tabPage3.Location = new System.Drawing.Point(4, 25);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(238, 171);
            this.tabPage3.TabIndex = 0;
            this.tabPage3.Text = "tabPage3";
            // 
            // TR_View
            // 
            this.TR_View.BackColor = System.Drawing.Color.WhiteSmoke;
            this.TR_View.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TR_View.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TR_View.HideSelection = false;
            this.TR_View.HotTracking = true;
            this.TR_View.Location = new System.Drawing.Point(3, 3);
            this.TR_View.Margin = new System.Windows.Forms.Padding(0);
            this.TR_View.Name = "TR_View";
            this.TR_View.Size = new System.Drawing.Size(232, 165);
            this.TR_View.TabIndex = 0;
            this.TR_View.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TR_View_MouseClick);
            this.TR_View.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TR_View_AfterSelect);
            // 
            // tabPage4
            // 
            this.tabPage4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPage4.Controls.Add(this.TR_View_Ulubione);
            this.tabPage4.Controls.Add(this.Ulubione_ToolStrip);
            this.tabPage4.Location = new System.Drawing.Point(4, 25);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(238, 171);
            this.tabPage4.TabIndex = 1;
            this.tabPage4.Text = "tabPage4";
            // 
            // TR_View_Ulubione
            // 
            this.TR_View_Ulubione.AllowDrop = true;
            this.TR_View_Ulubione.BackColor = System.Drawing.Color.WhiteSmoke;
            this.TR_View_Ulubione.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TR_View_Ulubione.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TR_View_Ulubione.LabelEdit = true;
            this.TR_View_Ulubione.Location = new System.Drawing.Point(3, 28);
            this.TR_View_Ulubione.Name = "TR_View_Ulubione";
            this.TR_View_Ulubione.Size = new System.Drawing.Size(232, 140);
            this.TR_View_Ulubione.TabIndex = 0;
            this.TR_View_Ulubione.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TR_ViewUlubione_MouseClick);
            this.TR_View_Ulubione.DoubleClick += new System.EventHandler(this.TR_View_Ulubione_DoubleClick);
            this.TR_View_Ulubione.DragDrop += new System.Windows.Forms.DragEventHandler(this.TR_View_Ulubione_DragDrop);
            this.TR_View_Ulubione.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TR_View_Ulubione_AfterSelect);
            this.TR_View_Ulubione.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TR_View_Ulubione_MouseDown);
            this.TR_View_Ulubione.DragEnter += new System.Windows.Forms.DragEventHandler(this.TR_View_Ulubione_DragEnter);
            this.TR_View_Ulubione.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.TR_View_Ulubione_ItemDrag);
            this.TR_View_Ulubione.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.TR_View_Ulubione_AfterLabelEdit);
            // 
            // Ulubione_ToolStrip
            // 
            this.Ulubione_ToolStrip.AccessibleName = "";
            this.Ulubione_ToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.Ulubione_ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Ulubione_NewFolder,
            this.Ulubione_DelFolder});
            this.Ulubione_ToolStrip.Location = new System.Drawing.Point(3, 3);
            this.Ulubione_ToolStrip.Name = "Ulubione_ToolStrip";
            this.Ulubione_ToolStrip.ShowItemToolTips = false;
            this.Ulubione_ToolStrip.Size = new System.Drawing.Size(232, 25);
            this.Ulubione_ToolStrip.TabIndex = 2;
            this.Ulubione_ToolStrip.Text = "toolStrip2";
            // 
            // Ulubione_NewFolder
            // 
            this.Ulubione_NewFolder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Ulubione_NewFolder.Image = AP2.Properties.Resources.folder_add1;
            this.Ulubione_NewFolder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Ulubione_NewFolder.Name = "Ulubione_NewFolder";
            this.Ulubione_NewFolder.Size = new System.Drawing.Size(23, 22);
            this.Ulubione_NewFolder.Text = "toolStripButton1";
            // 
            // Ulubione_DelFolder
            // 
            this.Ulubione_DelFolder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Ulubione_DelFolder.Image = AP2.Properties.Resources.folder_delete;
            this.Ulubione_DelFolder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Ulubione_DelFolder.Name = "Ulubione_DelFolder";
            this.Ulubione_DelFolder.Size = new System.Drawing.Size(23, 22);
            this.Ulubione_DelFolder.Text = "toolStripButton2";
            // 
            // TRV_Menu_Right
            // 
            this.TRV_Menu_Right.BackColor = System.Drawing.Color.White;
            this.TRV_Menu_Right.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zwińToolStripMenuItem,
            this.TSMI_AddToUlubione,
            this.pokażWGarbelioplToolStripMenuItem});
            this.TRV_Menu_Right.Name = "TRV_Menu_Right";
            this.TRV_Menu_Right.Size = new System.Drawing.Size(219, 70);
            // 
            // zwińToolStripMenuItem
            // 
            this.zwińToolStripMenuItem.Image = AP2.Properties.Resources.navigate_open;
            this.zwińToolStripMenuItem.Name = "zwińToolStripMenuItem";
            this.zwińToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.zwińToolStripMenuItem.Text = "Zwiń wszystko";
            this.zwińToolStripMenuItem.Click += new System.EventHandler(this.zwińToolStripMenuItem_Click);
            // 
            // TSMI_AddToUlubione
            // 
            this.TSMI_AddToUlubione.Name = "TSMI_AddToUlubione";
            this.TSMI_AddToUlubione.Size = new System.Drawing.Size(218, 22);
            this.TSMI_AddToUlubione.Text = "Dodaj do ulubionych";
            this.TSMI_AddToUlubione.Click += new System.EventHandler(this.TSMI_AddToUlubione_Click);
            // 
            // pokażWGarbelioplToolStripMenuItem
            // 
            this.pokażWGarbelioplToolStripMenuItem.Name = "pokażWGarbelioplToolStripMenuItem";
            this.pokażWGarbelioplToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.pokażWGarbelioplToolStripMenuItem.Text = "Pokaż w www.catalog.example";
            this.pokażWGarbelioplToolStripMenuItem.Click += new System.EventHandler(this.pokażWGarbelioplToolStripMenuItem_Click);
            // 
            // ContextMenu_Ulubione
            // 
            this.ContextMenu_Ulubione.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zwińToolStripMenuItem1,
            this.usuńToolStripMenuItem2,
            this.dodajToolStripMenuItem,
            this.werwToolStripMenuItem});
            this.ContextMenu_Ulubione.Name = "ContextMenu_Ulubione";
            this.ContextMenu_Ulubione.Size = new System.Drawing.Size(219, 114);
            // 
            // zwińToolStripMenuItem1
            // 
            this.zwińToolStripMenuItem1.Image = AP2.Properties.Resources.navigate_open;
            this.zwińToolStripMenuItem1.Name = "zwińToolStripMenuItem1";
            this.zwińToolStripMenuItem1.Size = new System.Drawing.Size(154, 22);
            this.zwińToolStripMenuItem1.Text = "Zwiń wszystko";
            // 
            // usuńToolStripMenuItem2
            // 
            this.usuńToolStripMenuItem2.Image = AP2.Properties.Resources.folder_delete;
            this.usuńToolStripMenuItem2.Name = "usuńToolStripMenuItem2";
            this.usuńToolStripMenuItem2.Size = new System.Drawing.Size(218, 22);
            this.usuńToolStripMenuItem2.Text = "Usuń";
            this.usuńToolStripMenuItem2.Click += new System.EventHandler(this.usuńToolStripMenuItem2_Click);
            // 
            // dodajToolStripMenuItem
            // 
            this.dodajToolStripMenuItem.Image = AP2.Properties.Resources.folder_add2;
            this.dodajToolStripMenuItem.Name = "dodajToolStripMenuItem";
            this.dodajToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.dodajToolStripMenuItem.Text = "Dodaj";
            this.dodajToolStripMenuItem.Click += new System.EventHandler(this.dodajToolStripMenuItem_Click);
            // 
            // werwToolStripMenuItem
            // 
            this.werwToolStripMenuItem.Name = "werwToolStripMenuItem";
            this.werwToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.werwToolStripMenuItem.Text = "Pokaż w www.catalog.example";
            this.werwToolStripMenuItem.Click += new System.EventHandler(this.pokażWGarbelioplToolStripMenuItem_Click);
            // 
            // PanelExplorer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "PanelExplorer";
            this.Size = new System.Drawing.Size(246, 200);
            this.tabControl1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.Ulubione_ToolStrip.ResumeLayout(false);
            this.Ulubione_ToolStrip.PerformLayout();
            this.TRV_Menu_Right.ResumeLayout(false);
            this.ContextMenu_Ulubione.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public FlatTabControl.FlatTabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage3;
        public System.Windows.Forms.TreeView TR_View;
        private System.Windows.Forms.TabPage tabPage4;
        public System.Windows.Forms.TreeView TR_View_Ulubione;
        private System.Windows.Forms.ToolStrip Ulubione_ToolStrip;
        private System.Windows.Forms.ToolStripButton Ulubione_NewFolder;
        private System.Windows.Forms.ToolStripButton Ulubione_DelFolder;
        public System.Windows.Forms.ContextMenuStrip TRV_Menu_Right;
        private System.Windows.Forms.ToolStripMenuItem zwińToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem TSMI_AddToUlubione;
        private System.Windows.Forms.ToolStripMenuItem pokażWGarbelioplToolStripMenuItem;
        public System.Windows.Forms.ContextMenuStrip ContextMenu_Ulubione;
        private System.Windows.Forms.ToolStripMenuItem zwińToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem usuńToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem dodajToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem werwToolStripMenuItem;
    }
}
