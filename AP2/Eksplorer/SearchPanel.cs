/*
 * Drives a search panel whose result list LB is filled either by a database query or by matching
 * nodes in the favourites tree of the owning PanelExplorer, glowna_forma. On load, the platform
 * and view-type combo boxes are filled from DB_SQL tables kept in fields, so that a combo index
 * minus one picks the matching row, since item 0 of each box is the localised "all" entry. Picking
 * a platform refills the version box, and picking a version enables the comparison box CBMath.
 * Both search paths end with items in LB, a found count in Des1, and a double-click that hands the
 * item's Name to glowna_forma.SelectItem. glowna_forma and tekstyopisow are used from Load onward,
 * so they must be set before the control loads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using MidaNo;

namespace Eksplorer
{
    public partial class SearchPanel : UserControl
    {
        /// <summary>
        /// Owning explorer. It supplies DB_SQL, the favourites tree, the shared SearchResult list
        /// and the selection handler LB is wired to.
        /// </summary>
        public PanelExplorer glowna_forma;
        public Multilangue tekstyopisow;

        /// <summary>
        /// Rows behind CBPlatform, shifted by one for the leading "all" item. Column 0 holds the id
        /// used as pt.objid.
        /// </summary>
        DataTable PlatformTypes = new DataTable();
        /// <summary>
        /// Versions of the currently picked platform, rebuilt on each platform change. CBVersion
        /// index minus one is its row.
        /// </summary>
        DataTable PlatformVersion = new DataTable();
        /// <summary>
        /// Rows behind CBTyp, also offset by one. Column 0 becomes dt.objid in the filter.
        /// </summary>
        DataTable TypyWidokow = new DataTable();
        DataTable SearchResult = new DataTable();

        public SearchPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Re-reads the label and count texts from tekstyopisow. The count line is rewritten only
        /// once a search has set it, so a panel that has not searched keeps Des1 empty.
        /// </summary>
        public void RefreshText()
        {
            if (label1.Text != tekstyopisow.searchpanel_wynikiwyszukiwania)
            {
                label1.Text = tekstyopisow.searchpanel_wynikiwyszukiwania;
            }
            if (Des1.Text.Length > 0)
            {
                Des1.Text = tekstyopisow.searchpanel_znaleziono + ": " + LB.Items.Count.ToString();
            }
        }

        private void SearchPanel_Load(object sender, EventArgs e)
        {
            CBPlatform.Items.Clear();
            
            Rejestr DBR = new Rejestr();
            // The registry's program language code, lowercased, picks which localised names the
            // database returns.
            string lng = DBR.Program_Language;
            lng = lng.ToLower();

            PlatformTypes = new DataTable();
            SQL sq = glowna_forma.DB_SQL;
            sq.GetDrawingPlatformTypes(ref PlatformTypes, lng);

            DataRowCollection drcol = PlatformTypes.Rows;

            CBPlatform.Items.Add(tekstyopisow.searchpanel_wszystkie);
            string obj;
            // When nazwa is null or empty, the name falls back to apiname, so each row adds
            // exactly one item and the index-minus-one mapping to PlatformTypes holds.
            foreach (DataRow q in drcol)
            {
                if (q["nazwa"] != DBNull.Value)
                {
                    obj = (string)q["nazwa"];
                    if (obj.Length > 0)
                        CBPlatform.Items.Add(obj);
                    else
                        CBPlatform.Items.Add(q["apiname"].ToString());
                }
                else
                {
                    CBPlatform.Items.Add(q["apiname"].ToString());
                }
            }

            // Moving from -1 to 0 raises CBPlatform_SelectedIndexChanged. That handler leaves
            // CBVersion holding only "all" and disables both it and CBMath.
            CBPlatform.SelectedIndex = 0;
            CBPlatform.Text = CBPlatform.Items[0].ToString();
            
            TypyWidokow = new DataTable();
            glowna_forma.DB_SQL.GetTypyWidokow(ref TypyWidokow, lng);
            drcol = TypyWidokow.Rows;
            CBTyp.Items.Add(tekstyopisow.searchpanel_wszystkie);
            foreach(DataRow q in drcol)
            {
                CBTyp.Items.Add(q["nazwa"].ToString());
            }
            CBTyp.SelectedIndex = 0;
            CBTyp.Text = CBTyp.Items[0].ToString();

            label1.Text = tekstyopisow.searchpanel_wynikiwyszukiwania;
        }

        private void CBPlatform_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CBPlatform.SelectedIndex == 0)
            {
                CBVersion.Enabled = false;
                CBMath.Enabled = false;
                CBVersion.Items.Clear();
                CBVersion.Items.Add(tekstyopisow.searchpanel_wszystkie);
                CBVersion.SelectedIndex = 0;
                CBVersion.Text = CBVersion.Items[0].ToString();
            }
            else
            {
                CBVersion.Enabled = true;
                CBVersion.Items.Clear();
                CBVersion.Items.Add(tekstyopisow.searchpanel_wszystkie);
                // Item 0 is "all", so the third item (index 2) maps to PlatformTypes row 1. Its
                // column 0 is unboxed as long, so it must hold a long.
                long id = (long)PlatformTypes.Rows[CBPlatform.SelectedIndex - 1][0];
                PlatformVersion = new DataTable();

                Rejestr DBR = new Rejestr();
                string lng = DBR.Program_Language;
                lng = lng.ToLower();
                
                glowna_forma.DB_SQL.GetDrawingPlatformVersion(ref id, ref PlatformVersion, lng);
                DataRowCollection drcol = PlatformVersion.Rows;
                string obj;
                
                // Same nazwa-or-apiname fallback as Load, keeping CBVersion items aligned with
                // PlatformVersion rows.
                foreach (DataRow q in drcol)
                {
                    if (q["nazwa"] != DBNull.Value)
                    {
                        obj = (string)q["nazwa"];
                        if (obj.Length > 0)
                            CBVersion.Items.Add(obj);
                        else
                            CBVersion.Items.Add(q["apiname"].ToString());
                    }
                    else
                    {
                        CBVersion.Items.Add(q["apiname"].ToString());
                    }
                }

                // Selecting "all" raises CBVersion_SelectedIndexChanged, which disables CBMath
                // until a specific version is chosen.
                CBVersion.SelectedIndex = 0;
                CBVersion.Text = CBVersion.Items[0].ToString();
            }
        }

        /// <summary>
        /// Maps a checkbox by its Name to the combo it enables. Names other than the three cases
        /// change nothing.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            switch (cb.Name)
            {
                case "checkBox1":
                    CBPlatform.Enabled = cb.Checked;
                    break;
                case "checkBox2":
                    CBVersion.Enabled = cb.Checked;
                    break;
                case "checkBox3":
                    CBTyp.Enabled = cb.Checked;
                    break;
            }
        }

        /// <summary>
        /// SearchInDB picks the database query. Otherwise only the favourites tree is matched.
        /// </summary>
        public void Search(string Search_Text, bool SearchInDB)
        {
            if (SearchInDB)
            {
                Search_DataBase(Search_Text);
                return;
            }

            Search_Favorite(Search_Text);
            
        }

        private void Search_Favorite(string Search_Text)
        {
            LB.Items.Clear();
            glowna_forma.SearchResult = new System.Collections.ArrayList();
            // The column starts as wide as the panel. LB_SizeChanged can later set it to the
            // widest item text.
            LB.Columns[0].Width = LB.Parent.Width;
            // Uppercased once here. SearchFav uppercases each node text, so the substring match
            // ignores case.
            Search_Text = Search_Text.ToUpper();

            foreach (TreeNode trn in glowna_forma.TR_View_Ulubione.Nodes)
            {
                SearchFav(trn, ref Search_Text);
            }
            Des1.Text = tekstyopisow.searchpanel_znaleziono + ": " + LB.Items.Count.ToString();
        }

        /// <summary>
        /// Walks the node and all its descendants depth first. A node may reach Znaleziono more
        /// than once in a walk, and Znaleziono drops the repeats by text.
        /// </summary>
        private void SearchFav(TreeNode trn, ref string SearchText)
        {
            if (trn.Text.ToUpper().IndexOf(SearchText) >= 0)
            {
                Znaleziono(SearchText, trn);
            }

            foreach (TreeNode nd in trn.Nodes)
            {
                if (trn.Text.ToUpper().IndexOf(SearchText) >= 0)
                {
                    Znaleziono(SearchText, trn);
                }
                SearchFav(nd, ref SearchText);
            }
        }
        
        /// <summary>
        /// Copies text, Name and Tag from the node into a new item. It is added only if no existing
        /// item has the same text, so two nodes with equal text show once, as the first found.
        /// </summary>
        private void Znaleziono(string Search_Text, TreeNode trn)
        {
            ListViewItem lvi = new ListViewItem();
            lvi.Text = trn.Text;
            lvi.Name = trn.Name;
            lvi.Tag = trn.Tag;
            bool jest = false;
            foreach (ListViewItem lv in LB.Items)
            {
                if (lv.Text == trn.Text)
                {
                    jest = true;
                    break;
                }
            }
            if (!jest)
            {
                LB.Items.Add(lvi);
                if (LB.Items.Count > 0)
                {
                    // Taken off first, so LB keeps one of each handler across items and searches.
                    LB.SelectedIndexChanged -= new System.EventHandler(glowna_forma.lv_SelectedIndexChanged);
                    LB.SelectedIndexChanged += new System.EventHandler(glowna_forma.lv_SelectedIndexChanged);
                    LB.MouseDoubleClick -= new System.Windows.Forms.MouseEventHandler(this.LB_MouseDoubleClick);
                    LB.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.LB_MouseDoubleClick);
                }
            }
        }

        private void Search_DataBase(string Search_Text)
        {
            SearchResult = new DataTable();

            // Words split on spaces are ANDed, each word a parameter. For example, "door frame"
            // gives "s.value like '%' || @s0 || '%' and s.value like '%' || @s1 || '%'" with @s0
            // "door" and @s1 "frame". With one word or fewer, the whole text is used as typed.
            string[] splitresult = Search_Text.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
            string WHEREClause = "";
            if (splitresult.Length > 1)
            {
                int i = 0;
                foreach (string s in splitresult)
                {
                    WHEREClause += "s.value like '%' || @s" + i + " || '%'";
                    if (i + 1 < splitresult.Length)
                        WHEREClause += " and ";
                    i++;
                }
            }
            else
            {
                // With one word or none, splitresult becomes the full text, spaces included, so
                // @s0 is bound to it as typed.
                WHEREClause = "s.value like '%' || @s0 || '%'";
                splitresult = new string[] { Search_Text };
            }
            
            // Each filter appends the id from the row behind the selected item. For example,
            // platform index 2 adds " and pt.objid=" followed by PlatformTypes row 1, column 0.
            if (CBPlatform.SelectedIndex > 0)
            {
                WHEREClause = WHEREClause + " and pt.objid=" + PlatformTypes.Rows[CBPlatform.SelectedIndex - 1][0].ToString();
            }
            
            if (CBVersion.SelectedIndex > 0)
            {
                // CBMath's text (<=, = or >=) becomes the operator. With ">=" and a version row
                // whose id is 5, this adds " and pv.objid>=5".
                WHEREClause = WHEREClause + " and pv.objid" + CBMath.Text + PlatformVersion.Rows[CBVersion.SelectedIndex - 1][0].ToString();
            }

            if (CBTyp.SelectedIndex > 0)
            {
                WHEREClause = WHEREClause + " and dt.objid=" + TypyWidokow.Rows[CBTyp.SelectedIndex - 1][0].ToString();
            }

            Rejestr DBR = new Rejestr();
            // Uses DB_Language here, while loading the combo boxes uses Program_Language.
            string lng = DBR.DB_Language;
            lng = lng.ToLower();
            SQL sq = glowna_forma.DB_SQL;
            // The filters need the drawing tables, which only BigSearchText joins, so it takes the
            // clause when one is picked. Otherwise SearchText finds any node by the whole text.
            if (CBPlatform.SelectedIndex > 0 || CBVersion.SelectedIndex > 0 || CBTyp.SelectedIndex > 0)
                sq.BigSearchText(ref SearchResult, WHEREClause, lng, splitresult);
            else
                sq.SearchText(ref Search_Text, ref SearchResult, lng);
            ListViewItem lvi = new ListViewItem();
            LB.Items.Clear();
            glowna_forma.SearchResult = new System.Collections.ArrayList();
            LB.Columns[0].Width = LB.Parent.Width;
            // Each row's item is added both to LB and to glowna_forma.SearchResult, so both hold
            // the same objects. The favourites path resets that list but leaves it empty.
            foreach (DataRow q in SearchResult.Rows)
            {
                lvi = new ListViewItem();
                // Column 0 is the shown text. The nodeid column becomes the item Name, which a
                // double-click passes to SelectItem.
                lvi.Text = q[0].ToString();
                lvi.Name = q["nodeid"].ToString();
                LB.Items.Add(lvi);
                glowna_forma.SearchResult.Add(lvi);
            }
            Des1.Text = tekstyopisow.searchpanel_znaleziono + ": " + LB.Items.Count.ToString();
            if (LB.Items.Count > 0)
            {
                // Taken off first, so LB keeps one of each handler across items and searches.
                LB.SelectedIndexChanged -= new System.EventHandler(glowna_forma.lv_SelectedIndexChanged);
                LB.SelectedIndexChanged += new System.EventHandler(glowna_forma.lv_SelectedIndexChanged);
                LB.MouseDoubleClick -= new System.Windows.Forms.MouseEventHandler(this.LB_MouseDoubleClick);
                LB.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.LB_MouseDoubleClick);
            }
        }

        /// <summary>
        /// The argument sets Enabled directly, so true enables all four boxes at once. Enabling
        /// CBMath also resets it to its first item through CBMath_EnabledChanged.
        /// </summary>
        public void DisablePanel(bool on)
        {
            CBMath.Enabled = on;
            CBPlatform.Enabled = on;
            CBVersion.Enabled = on;
            CBTyp.Enabled = on;
        }

        /// <summary>
        /// Only the first selected index is used, and the designer sets MultiSelect to false. Name
        /// is the nodeid column on the database path, or the tree node's Name on the favourites
        /// path.
        /// </summary>
        private void LB_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ListView lv = (ListView)sender;
            ListView.SelectedIndexCollection lsc = lv.SelectedIndices;
            if (lsc.Count > 0)
            {
                ListViewItem i = LB.Items[lsc[0]];
                glowna_forma.SelectItem(i.Name);
            }
        }

        /// <summary>
        /// CBMath only matters when a specific version is chosen, so it is enabled only then.
        /// </summary>
        private void CBVersion_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CBVersion.SelectedIndex == 0)
            {
                CBMath.Enabled = false;
            }
            else
            {
                CBMath.Enabled = true;
            }
        }

        /// <summary>
        /// Each time CBMath becomes enabled it returns to "&lt;=", the first item, so an earlier
        /// comparison choice is not kept.
        /// </summary>
        private void CBMath_EnabledChanged(object sender, EventArgs e)
        {
            if (CBMath.Enabled)
                CBMath.SelectedIndex = 0;
            CBMath.Invalidate();
        }

        /// <summary>
        /// Searches through glowna_forma.ShowSearchPanel, then resizes the column by calling
        /// LB_SizeChanged directly. That method ignores its arguments, so null is passed. Focus
        /// then moves to tabControl1.
        /// </summary>
        private void SearchButton_Click(object sender, EventArgs e)
        {
            glowna_forma.ShowSearchPanel(SzukanaFraza.Text);
            LB_SizeChanged(null, null);
            glowna_forma.tabControl1.Focus();
        }
        
        /// <summary>
        /// Enter runs the same search and resize as the button, but leaves focus in the text box.
        /// </summary>
        private void SzukanaFraza_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == (int)Keys.Enter)
            {
                glowna_forma.ShowSearchPanel(SzukanaFraza.Text);
                LB_SizeChanged(null, null);
            }
        }

        /// <summary>
        /// Sets the single column to the widest item text plus 10 pixels, measured with the list's
        /// Graphics. For example, texts measuring 120.4 and 88 give (int)120.4 + 10 = 130. With no
        /// items, the width stays as the search set it.
        /// </summary>
        private void LB_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                if (LB.Items.Count > 0)
                {
                    Graphics grp = LB.CreateGraphics();
                    float f_width = 0;
                    foreach (ListViewItem lvi in LB.Items)
                    {
                        if (lvi != null)
                        {
                            SizeF size = grp.MeasureString(lvi.Text, lvi.Font);
                            if (size.Width > f_width)
                                f_width = grp.MeasureString(lvi.Text, lvi.Font).Width;
                        }
                    }
                    LB.Columns[0].Width = (int)f_width + 10;
                    LB.Update();
                    LB.Refresh();
                    LB.Invalidate();
                }
            }
            catch { }
            
        }

        /// <summary>
        /// Keeps label1 in step with tekstyopisow on each repaint. The comparison means Text is
        /// assigned only when it differs.
        /// </summary>
        private void SearchPanel_Paint(object sender, PaintEventArgs e)
        {
            if (label1.Text != tekstyopisow.searchpanel_wynikiwyszukiwania)
            {
                label1.Text = tekstyopisow.searchpanel_wynikiwyszukiwania;
            }
        }
    }
}
