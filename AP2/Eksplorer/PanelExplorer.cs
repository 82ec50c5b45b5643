/*
 * Drives the left-hand navigation panel: it loads each first-level catalogue from the database
 * into its own tab holding a tree, keeps an editable favourites tree that can be dragged and is
 * saved on every change, and hosts a search tab. Selecting a catalogue node, a favourite or a
 * search hit hands that node to the display panel, which rebuilds its tabs. A node's Name carries
 * its numeric node id; favourites also carry their database path in Tag and their language in
 * SelectedImageKey. The SQL, text, display and control panel references must be assigned through
 * the properties before ZaladujPierwszyPoziom or any event runs, since the handlers use them
 * directly.
 */
#region USING
using System.IO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Web;
using System.Xml.XPath;
using Wyswietlanie;
#endregion

namespace Eksplorer
{
    public partial class PanelExplorer : UserControl 
    {

        /// <summary>
        /// Control panel whose database combo box and missing-database page are driven from here;
        /// assigned through PanelKontrolny.
        /// </summary>
        PanelControl.PAA_Panel_Control panel_control;
        OstatnioUzywane.PAA_Panel_OstatnioUzywane panel_ostatnio_uzywane;
        /// <summary>
        /// Database access; its Path_BazaDanych and ActualLang are read by most methods here, and
        /// the favourites refresh switches them for a while.
        /// </summary>
        MidaNo.SQL sq;
        /// <summary>
        /// Display panel that builds the right-hand tabs; every selection in this control ends in
        /// one of its refresh methods.
        /// </summary>
        Wyswietlanie.Panel_Wyswietlanie panel_wyswietlanie;
        /// <summary>
        /// Localised texts, used for tab captions and as the user-libraries marker that selected
        /// texts are searched for.
        /// </summary>
        MidaNo.Multilangue tekstyopisow;
        Wyswietlanie.Preview picture_full_view;

        /// <summary>
        /// Favourites page, compared by reference: whether tabControl1 contains it decides how the
        /// search panel is set up and which refresh a tab change uses.
        /// </summary>
        public TabPage TabPage_ULUBIONE;

        /// <summary>
        /// Last catalogue node selected in a tree; it is shown again when the user comes back from
        /// another page.
        /// </summary>
        TreeNode LastSelectedNode = null;
        /// <summary>
        /// Text of the last search hit shown, so lv_SelectedIndexChanged can skip repeated events
        /// for the same item; cleared on entering the search page so the current hit is shown
        /// again.
        /// </summary>
        public string last_sel_help = "";
        public SearchPanel searchpanel;
        public ArrayList SearchResult;

        public MidaNo.SQL sq_small;

        public PanelExplorer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// These attributes show the property in the designer's property grid under Appearance.
        /// </summary>
        [CategoryAttribute("Appearance"), DisplayName("Panel Kontrolny"), DescriptionAttribute("Wskaż panel kontrolny")]
        public PanelControl.PAA_Panel_Control PanelKontrolny
        {
            get { return panel_control; }
            set
            {
                panel_control = value;
            }
        }

        [CategoryAttribute("Appearance"), DisplayName("Panel Ostatnio używane"), DescriptionAttribute("Wskaż panel Ostatnio Używane")]
        public OstatnioUzywane.PAA_Panel_OstatnioUzywane PanelOstatnioUzywane
        {
            get { return panel_ostatnio_uzywane; }
            set
            {
                panel_ostatnio_uzywane = value;
            }
        }

        public MidaNo.SQL DB_SQL
        {
            get { return sq; }
            set { sq = value; }
        }

        public MidaNo.Multilangue TEKSTYOPISOW
        {
            get { return tekstyopisow; }
            set { tekstyopisow = value; }
        }

        public Wyswietlanie.Panel_Wyswietlanie PanelWyświetlanie
        {
            get { return panel_wyswietlanie; }
            set { panel_wyswietlanie = value; }
        }

        public Wyswietlanie.Preview PICTURE_FULL_VIEW
        {
            get { return picture_full_view; }
            set { picture_full_view = value; }
        }

        #region ZDARZENIA TREE VIEW

        /// <summary>
        /// ZaladujPierwszyPoziom wires every catalogue tree to this handler. It remembers the node
        /// so a later tab change can show it again, then passes it to the display panel.
        /// </summary>
        public void TR_View_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeView trv = (TreeView)sender;
            TreeNode nd = e.Node;
            LastSelectedNode = nd;
            panel_wyswietlanie.TR_View_AfterSelect_Refresh(nd);

            if (!trv.Focused) { trv.Focus(); }
        }

        public void TR_View_MouseClick(object sender, MouseEventArgs e)
        {
            // A right click first selects the node under the pointer, so the menu acts on it and
            // AfterSelect refreshes the display. Adding to favourites is allowed only for a leaf:
            // with no node there, or a node with children, the item is disabled.
            if (e.Button == MouseButtons.Right)
            {
                TreeView trv = (TreeView)sender;
                TreeNode tr = trv.GetNodeAt(e.X, e.Y);
                trv.SelectedNode = tr;
                if (tr == null || tr.Nodes.Count > 0) { TSMI_AddToUlubione.Enabled = false; }
                else { TSMI_AddToUlubione.Enabled = true; }
                TRV_Menu_Right.Show(trv, e.X, e.Y);
            }
        }

        /// <summary>
        /// Zdarzenie kliknięcia prawym przyciskiem myszy na ulubionych
        /// </summary>
        public void TR_ViewUlubione_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                TreeView trv = (TreeView)sender;
                TSMI_AddToUlubione.Enabled = false;
                ContextMenu_Ulubione.Show(trv, e.X, e.Y);
            }
        }

        // Zdarzenie wyboru w Ulubionych
        public void TR_View_Ulubione_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Passes the node to the display panel's own favourites refresh, then calls its
            // tab-change handler so the shown tab updates as well.
            TreeNode nd = e.Node;
            panel_wyswietlanie.TR_View_ULUBIONE_AfterSelect_Refresh(nd);
            panel_wyswietlanie.TabControl_Haupt_SelectedIndexChanged_1(null, null);
        }

        /// <summary>
        /// Funkcja odświeża zawartość w prawym oknie po kliknięciu na ulubionego z sq
        /// </summary>
        /// <param name="tr"></param>
        public void TR_View_ULUBIONE_AfterSelect_Refresh(TreeNode tr)
        {
            // The favourite's language is applied for the rebuild; the value saved here is put
            // back at Koniec on every path, the early exits included.
            string lastlang = sq.ActualLang;
            // The caption of the tab now shown is kept so the same kind of tab can be reselected
            // after the rebuild; if the contact tab is shown, nothing is kept and the first tab is
            // chosen.
            string KeepLastSelected = "";
            if (panel_wyswietlanie.TabControl_Haupt.SelectedTab != null &&
                panel_wyswietlanie.TabControl_Haupt.SelectedTab.Name != "tbpKONTAKT")
            {
                KeepLastSelected = panel_wyswietlanie.TabControl_Haupt.SelectedTab.Text;
            }
            // Hidden while tabs are removed and added, and shown again at Koniec.
            panel_wyswietlanie.TabControl_Haupt.Visible = false;
            if (tr != null && tr.Name != null && tr.Name.Length > 0)
            {
                // TSMI_AddToUlubione_Click stores the favourite's language in SelectedImageKey and
                // its database path in Tag.
                sq.ActualLang = tr.SelectedImageKey;
                panel_wyswietlanie.AddEmptyPage();
                DataTable PogrupowanieTypow = new DataTable();
                // A folder (its name starts with "[") only gets an empty page.
                // Convert.ToInt64 below would throw on it.
                if (tr.Name.IndexOf("[") == 0)
                {
                    panel_wyswietlanie.AddEmptyPage(); goto Koniec;
                }
                // An item's Name holds the node id copied from the catalogue node it was added
                // from.
                long numerdlawezla = Convert.ToInt64(tr.Name);

                // A favourite may belong to another database than the one open. It is reopened
                // only when the path differs, and if connecting fails only the empty page is
                // shown.
                if (sq.Path_BazaDanych != (string)tr.Tag)
                {
                    if (!sq.ConnectDB((string)tr.Tag)) { goto Koniec; }
                    sq.ActualLang = tr.SelectedImageKey;
                }

                // The database file must exist and be non-empty; otherwise the control panel shows
                // its missing-database page and no type tabs are built.
                if (panel_wyswietlanie.FileExist(sq.Path_BazaDanych))
                {
                    sq.PodajTyptDanychJakieZawieraWezel(numerdlawezla, ref PogrupowanieTypow);
                }
                else
                {
                    panel_control.noDataBaseTabPage(sq.Path_BazaDanych);
                    goto Koniec;
                }

                DataRowCollection PogrupowanieTypow2 = PogrupowanieTypow.Rows;

                // Separate tabs per data type are asked for only when the node holds more than one
                // type.
                bool robic_zakladki = false;
                if (PogrupowanieTypow2.Count > 1)
                {
                    robic_zakladki = true;
                }
                string stronka = tr.FullPath;
                // CID12 ends as the row index of the type 12 row. Example: types 5, 12, 7 give
                // CID12 = 1; that row is built first and removed, then 5 and 7 follow, so the tabs
                // read 12, 5, 7.
                int CID12 = 0;
                bool CIDBiblioteki = false;
                Cursor.Current = Cursors.WaitCursor;
                foreach (DataRow dr2 in PogrupowanieTypow2)
                {
                    try
                    {
                        string CID_ = dr2["typeid"].ToString();

                        if (CID_ == "12")
                        {
                            TabPage Tb2 = panel_wyswietlanie.Reklasyfikacja(numerdlawezla, dr2["typeid"].ToString(), robic_zakladki, stronka, true, true);
                            panel_wyswietlanie.TabControl_Haupt.TabPages.Add(Tb2);

                            CIDBiblioteki = true;
                            break;
                        }
                        CID12++;
                    }
                    catch { }
                }
                if (CIDBiblioteki)
                {
                    // Removing the row already built keeps the second loop from adding its tab
                    // twice.
                    PogrupowanieTypow2.RemoveAt(CID12);
                }
                foreach (DataRow dr in PogrupowanieTypow2)
                {
                    try
                    {
                        TabPage Tb = panel_wyswietlanie.Reklasyfikacja(numerdlawezla, dr["typeid"].ToString(), robic_zakladki, stronka, true, true);
                        panel_wyswietlanie.TabControl_Haupt.TabPages.Add(Tb);
                    }
                    catch { }
                }

                // The company page is one shared object kept on the display panel; it is appended
                // only when not already present, so repeated refreshes do not add it twice.
                if (panel_wyswietlanie.TabControl_Haupt.TabPages.IndexOfKey("OFirmiE/") < 0 && panel_wyswietlanie.TabPaege_OFirmie != null)
                {
                    panel_wyswietlanie.TabControl_Haupt.TabPages.Add(panel_wyswietlanie.TabPaege_OFirmie);
                }

                // Here the contact page is built anew for this node whenever it is missing;
                // FillKontakt may return null, and then no page is added.
                if (panel_wyswietlanie.TabControl_Haupt.TabPages.IndexOfKey("tbpKONTAKT") < 0)
                {
                    ClassDefinition.CLASS_KONTAKT_III cl_kontakt = new ClassDefinition.CLASS_KONTAKT_III(sq, tekstyopisow, true);
                    TabPage kontakt = cl_kontakt.FillKontakt(ref numerdlawezla);
                    if (kontakt != null) { panel_wyswietlanie.TabControl_Haupt.TabPages.Add(kontakt); }
                }
                Cursor.Current = Cursors.Default;
            }

            // Index 0 is chosen first; the loop then moves to the tab with the kept caption, or to
            // the first tab when nothing was kept. With no match, index 0 stays.
            panel_wyswietlanie.TabControl_Haupt.SelectedIndex = 0;
            foreach (TabPage tbp in panel_wyswietlanie.TabControl_Haupt.TabPages)
            {
                if (tbp.Text == KeepLastSelected || KeepLastSelected.Length == 0)
                {
                    panel_wyswietlanie.TabControl_Haupt.SelectTab(tbp);
                    break;
                }
            }
        // Every exit ends here. The early exits skip the tab reselection above, but still show the
        // tab control again and restore the language.
        Koniec: ;
            TR_View.HideSelection = false;
            panel_wyswietlanie.TabControl_Haupt.Visible = true;
            sq.ActualLang = lastlang;
        }
        
        /// <summary>
        /// Funkcja odświeża zawartość w prawym oknie po kliknięciu w lewym - TreeView
        /// </summary>
        /// <param name="tr"> Przekazywany jest TreeNode z TreeViewa</param>
        public void TR_View_AfterSelect_Refresh(TreeNode tr, string SelectedText)
        {
            // Unlike the favourites refresh, the company page is also excluded as well as the
            // contact page, so being on either leads to the first tab afterwards.
            string KeepLastSelected = "";
            if (panel_wyswietlanie.TabControl_Haupt.SelectedTab != null&&
                panel_wyswietlanie.TabControl_Haupt.SelectedTab.Name != "tbpKONTAKT" & 
                panel_wyswietlanie.TabControl_Haupt.SelectedTab.Name != "OFirmiE/")
            {
                KeepLastSelected = panel_wyswietlanie.TabControl_Haupt.SelectedTab.Text;
            }

            // The tab control is hidden and rebuilt only for a named node; with no node only the
            // tab reselection below runs.
            if (tr != null && tr.Name != null && tr.Name.Length > 0)
            {
                panel_wyswietlanie.TabControl_Haupt.Visible = false;
                panel_wyswietlanie.AddEmptyPage();
                DataTable PogrupowanieTypow = new DataTable();

                long numerdlawezla = Convert.ToInt64(tr.Name);

                // Uses this class's FileExist, so a zero-length database file counts as missing.
                if (FileExist(sq.Path_BazaDanych))
                {
                    sq.PodajTyptDanychJakieZawieraWezel(numerdlawezla, ref PogrupowanieTypow);
                }
                else
                {
                    panel_control.noDataBaseTabPage(sq.Path_BazaDanych);
                    goto Koniec;
                }

                DataRowCollection PogrupowanieTypow2 = PogrupowanieTypow.Rows;

                bool robic_zakladki = false;
                if (PogrupowanieTypow2.Count > 1)
                {
                    robic_zakladki = true;
                }
                string stronka = tr.FullPath;
                // The node type goes to Reklasyfikacja_Part_II, which adds each page itself
                // instead of the plain TabPages.Add used for favourites.
                string TypWezla = sq.PodajTypWezela(numerdlawezla);
                int CID12 = 0;
                bool CIDBiblioteki = false;

                
                Cursor.Current = Cursors.WaitCursor;
                // Same ordering as for favourites: the type 12 page is placed before all others,
                // and its row is removed before the second loop.
                foreach (DataRow dr2 in PogrupowanieTypow2)
                {
                    try
                    {
                        string CID_ = dr2["typeid"].ToString();

                        if (CID_ == "12")
                        {
                            TabPage Tp2 = panel_wyswietlanie.Reklasyfikacja(numerdlawezla, dr2["typeid"].ToString(), robic_zakladki, stronka, true, true);
                            panel_wyswietlanie.Reklasyfikacja_Part_II(ref panel_wyswietlanie.TabControl_Haupt, ref Tp2, ref TypWezla);

                            CIDBiblioteki = true;
                            break;
                        }
                        CID12++;
                    }
                    catch { }
                }
                if (CIDBiblioteki)
                {
                    PogrupowanieTypow2.RemoveAt(CID12);
                }
                foreach (DataRow dr in PogrupowanieTypow2)
                {
                    try
                    {
                        TabPage Tp = panel_wyswietlanie.Reklasyfikacja(numerdlawezla, dr["typeid"].ToString(), robic_zakladki, stronka, true, true);
                        panel_wyswietlanie.Reklasyfikacja_Part_II(ref panel_wyswietlanie.TabControl_Haupt, ref Tp, ref TypWezla );
                    }
                    catch { }
                }

                // Skipped when the selected text contains the user-libraries marker, so those
                // nodes get no company page.
                if (panel_wyswietlanie.TabControl_Haupt.TabPages.IndexOfKey("OFirmiE/") < 0 && panel_wyswietlanie.TabPaege_OFirmie != null &&
                    SelectedText.IndexOf(tekstyopisow.sync_Biblioteki_użytkowników_w_serwisie_wwwarchispacepl) < 0)
                {
                    panel_wyswietlanie.TabControl_Haupt.TabPages.Add(panel_wyswietlanie.TabPaege_OFirmie);
                }

                // The contact page is cached on the display panel: it is built once with the id of
                // the node selected then and reused for later nodes.
                if (panel_wyswietlanie.TabControl_Haupt.TabPages.IndexOfKey("tbpKONTAKT") < 0)
                {
                    if (panel_wyswietlanie.TabKontakt != null) { panel_wyswietlanie.TabControl_Haupt.TabPages.Add(panel_wyswietlanie.TabKontakt); }
                    else
                    {
                        ClassDefinition.CLASS_KONTAKT_III cl_kontakt = new ClassDefinition.CLASS_KONTAKT_III(sq, tekstyopisow, true);
                        panel_wyswietlanie.TabKontakt = cl_kontakt.FillKontakt(ref numerdlawezla);
                        if (panel_wyswietlanie.TabKontakt != null) { panel_wyswietlanie.TabControl_Haupt.TabPages.Add(panel_wyswietlanie.TabKontakt); }
                    }
                }

                // A root node whose text contains the user-libraries marker also gets a help page,
                // added only when no page is keyed "Pomoc".
                if (tr.Parent == null & SelectedText.IndexOf(tekstyopisow.sync_Biblioteki_użytkowników_w_serwisie_wwwarchispacepl) >= 0)
                {
                    TabPage pomoc = new TabPage();
                    panel_wyswietlanie.CreateTabPage_Pomoc(ref pomoc);
                    if (panel_wyswietlanie.TabControl_Haupt.TabPages.IndexOfKey("Pomoc") < 0)
                    { panel_wyswietlanie.TabControl_Haupt.TabPages.Add(pomoc); }
                }

                Cursor.Current = Cursors.Default;
            }
            // Reselects the tab with the kept caption, or the first tab when nothing was kept;
            // this also runs when no node was given.
            foreach (TabPage tbp in panel_wyswietlanie.TabControl_Haupt.TabPages)
            {
                if (tbp.Text == KeepLastSelected || KeepLastSelected.Length == 0)
                {
                    panel_wyswietlanie.TabControl_Haupt.SelectTab(tbp);
                    break;
                }
            }

        Koniec: ;
            if (TR_View.HideSelection)
            {
                TR_View.HideSelection = false;
            }
            panel_wyswietlanie.TabControl_Haupt.Visible = true;
        }
        
        /// <summary>
        /// Proste zapytanie które sprawsza istnienie pliku o danej scieżce czy ma więcej niż 0 znaków .
        /// </summary>
        /// <param name="path"> scieżka do pliku </param>
        /// <returns>Boolean</returns>
        public bool FileExist(string path)
        {
            // Only a non-null path to an existing file with at least one byte counts; a
            // zero-length file is treated like a missing database.
            if (path != null)
            {
                FileInfo file = new FileInfo(path);
                if (file.Exists && file.Length > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Funkcja szuka aktualnego TreeViewa w tabPages 
        /// </summary>
        /// <param name="TRV"> Tu zostanie zapisany znaleziony TreeNode</param>
        public void PodajAktualnyTreeView(ref TreeView TRV)
        {
            // IndexOfKey gives -1 when no control has that name and the indexer then throws, which
            // the catch uses to fall back to the favourites tree. If neither is found, or no page
            // is selected, TRV keeps the tree passed in, which is why callers pass a fresh tree
            // whose SelectedNode is null.
            try { TRV = (TreeView)tabControl1.SelectedTab.Controls[tabControl1.SelectedTab.Controls.IndexOfKey("trv")]; }
            catch
            {
                try { TRV = (TreeView)tabControl1.SelectedTab.Controls[tabControl1.SelectedTab.Controls.IndexOfKey("TR_View_Ulubione")]; }
                catch { }
            }
        }

        /// <summary>
        /// Metoda ladująca wszystkie tabPage z pierwszego poziomu bazy danych SQLite
        /// .nodeid <> objid
        /// </summary>
        public void ZaladujPierwszyPoziom()
        {
            // Clearing also removes the designer's two pages; the control stays hidden while pages
            // are rebuilt.
            tabControl1.Visible = false;
            tabControl1.TabPages.Clear();

            DataTable Pierwszy_Poziom = new DataTable();
            sq.GetFirstLevelTyp(ref Pierwszy_Poziom);
            DataRowCollection records = Pierwszy_Poziom.Rows;
            int licznik = 0;
            foreach (DataRow dr in records)
            {
                // licznik is the row's zero-based position, passed to SetFirsLevelTyp before
                // ActualFirstLevelTyp is read below for this row's tree.
                sq.SetFirsLevelTyp(licznik);
                licznik++;

                TabPage tp = new TabPage(dr["nazwa"].ToString());
                // The caption is replaced by the localised catalogue text, while Name keeps the
                // database name.
                tp.Text = tekstyopisow.katalog;
                tp.BorderStyle = BorderStyle.None;
                tp.Name = dr["nazwa"].ToString();
                tp.ImageIndex = 0;
                TreeView TR = new TreeView();
                TR.BorderStyle = BorderStyle.None;
                // The name "trv" is the key PodajAktualnyTreeView and the collapse menu look for.
                TR.Name = "trv";

                tp.Controls.Add(TR);
                TR.Dock = DockStyle.Fill;

                TR.HideSelection = false;
                TreeNode tn = new TreeNode(dr["nazwa"].ToString());
                DataTable tab = new DataTable();
                sq.GetNodeTree(sq.ActualFirstLevelTyp, ref tab);
                // The root carries the current language, and Wypelnianie copies it down to every
                // node.
                tn.SelectedImageKey = sq.ActualLang;
                Wypelnianie(ref tab, ref tn);
                // Only top-level nodes that have children become roots of the visible tree;
                // childless ones are left out.
                foreach (TreeNode tnod in tn.Nodes)
                {
                    if (tnod.Nodes.Count > 0)
                    {
                        TR.Nodes.Add(tnod);
                    }
                }
                DB_SQL = sq;
                TEKSTYOPISOW = tekstyopisow;

                tp.BackColor = Color.WhiteSmoke;
                tabControl1.TabPages.Add(tp);
                // Adding TR_View here re-parents the designer tree, since a control has only one
                // parent; after the loop it sits on the last catalogue page.
                tp.Controls.Add(TR_View);
                // Each new tree gets the same handlers as TR_View, so selection and right click
                // behave alike on every catalogue page.
                TR.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TR_View_AfterSelect);
                TR.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TR_View_MouseClick);
                TR.BackColor = Color.WhiteSmoke;
                // The values are unboxed straight to long, so these columns must hold 64-bit
                // integers or the cast throws.
                long Szukane_ObjID = (long)dr["objid"];
                long Szukane_NODE_ID = (long)dr["nodeid"];

                // Errors from the logo or search page are swallowed so one row cannot stop the
                // rest. CreateSearchTab adds its page only once, right after the first catalogue:
                // rows A and B give pages A, search, B.
                try { panel_wyswietlanie.CreateLogoTabPage(ref Szukane_NODE_ID, ref Szukane_ObjID, "dobre"); }
                catch { }
                try { CreateSearchTab(); }
                catch { }
            }
            tabControl1.Visible = true;
        }

        /// <summary>
        /// creates a tabpage, adds a search panel, adds tabpages to tab control
        /// </summary>
        public void CreateSearchTab()
        {
            // Pages are looked up by the Name "Search engine", the key also used by
            // ShowSearchPanel and the tab change handler.
            int _SearchPanelIndex = tabControl1.TabPages.IndexOfKey("Search engine");
            if (_SearchPanelIndex < 0)
            {
                TabPage tp = new TabPage(tekstyopisow.searchpanel_wyszukaj);
                tp.Text = tekstyopisow.searchpanel_wyszukaj;
                tp.Name = "Search engine";

                searchpanel = new SearchPanel();
                // The panel gets a reference back to this control.
                searchpanel.glowna_forma = this;
                searchpanel.tekstyopisow = tekstyopisow;
                tp.Controls.Add(searchpanel);
                tp.BackColor = Color.WhiteSmoke;
                tabControl1.TabPages.Add(tp);
    
                searchpanel.Dock = DockStyle.Fill;
            }
        }

        /// <summary>
        /// Wypełnia wszystkie nody w TreeViews
        /// </summary>
        /// <param name="ds"> DataTable z danymi z bazy danych</param>
        /// <param name="tr"> TreeNode do którego odwołują się całe TreeView</param>
        private void Wypelnianie(ref DataTable ds, ref TreeNode tr)
        {
            TreeNode nd = null;

            // One query per row fetches that node's children, leaves included, and the recursion
            // goes as deep as the tree.
            foreach (DataRow dr in ds.Rows)
            {
                DataTable tab = new DataTable();
                sq.GetNodeTree((long)dr["nodeid"], ref tab);

                nd = tr.Nodes.Add(dr["nazwa"].ToString());
                // Name holds the node id as text; it is the key for Nodes.Find and is parsed back
                // with Convert.ToInt64 on selection.
                nd.Name = dr["nodeid"].ToString();
                nd.SelectedImageKey = tr.SelectedImageKey;

                if (tab.Rows.Count > 0) { Wypelnianie(ref tab, ref nd); }
            }
        }

        #endregion

        // Zdarzenia w Ulubionych
        #region Ulubione

            private void TR_View_Ulubione_DoubleClick(object sender, EventArgs e)
        {
            panel_control.Show_Ulubione(sender);
        }

        private void TR_View_Ulubione_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // The dragged node itself is the drag data, so DragDrop reads it back as a TreeNode.
            DoDragDrop(e.Item, DragDropEffects.Move);
        }

        private void TR_View_Ulubione_DragDrop(object sender, DragEventArgs e)
        {
            // Only tree nodes are accepted; a drop on empty space finds no node and changes
            // nothing.
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
            {
                TreeNode draggedNode;

                // DragEventArgs gives screen coordinates, so they are converted to the tree's own
                // before hit-testing.
                Point targetPoint = ((TreeView)sender).PointToClient(new Point(e.X, e.Y));
                TreeNode targetNode = ((TreeView)sender).GetNodeAt(targetPoint);
                if (targetNode != null)
                {
                    draggedNode = (TreeNode)e.Data.GetData(typeof(TreeNode));


                    // Only folders take children: a drop onto an item retargets to that item's
                    // parent, which is null for a root item and means moving to the top level.
                    if (targetNode.Name.IndexOf("[") != 0)
                    {
                        targetNode = targetNode.Parent;
                    }
                    // Dropping a node onto itself leaves it where it is.
                    if (targetNode != draggedNode)
                    {
                        if (targetNode != null)
                        {
                            // A node may not go into its own subtree: the walk up from the target
                            // looks for the dragged node's Name.
                            bool IsParent = CheckParentTree(draggedNode.Name, targetNode);

                            if (IsParent == false)
                            {
                                // The node is removed and a clone with its whole subtree is added
                                // under the target.
                                draggedNode.Remove();
                                targetNode.Nodes.Add((TreeNode)draggedNode.Clone());
                            }

                        }
                        else
                        {
                            draggedNode.Remove();
                            TR_View_Ulubione.Nodes.Add((TreeNode)draggedNode.Clone());
                        }
                    }

                    // Saved after every drop onto a node, even when nothing moved.
                    ZapiszZmiany();
                }
            }
        }


        /// <summary>
        /// Matches by Name, not identity: true when trn or any ancestor has searchName. Example:
        /// dragging folder [a|1] onto its child [b|2] checks [b|2], then [a|1], returns true, and
        /// the move is refused.
        /// </summary>
        bool CheckParentTree(string searchName, TreeNode trn)
        {
            if (trn.Name == searchName)
            {
                return true;
            }
            else
            {
                if (trn.Parent != null)
                {
                    return CheckParentTree(searchName, trn.Parent);
                }
            }
            return false;
        }

        private void TR_View_Ulubione_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Zdarzenie kliknięcia na polu Dodaj do ulubionych
        /// </summary>
        private void TSMI_AddToUlubione_Click(object sender, EventArgs e)
        {
            // A placeholder tree, replaced by the current catalogue or favourites tree when one is
            // found; otherwise its SelectedNode stays null.
            TreeView TRV = new TreeView();
            TRV.HideSelection = false;
            PodajAktualnyTreeView(ref TRV);
            TreeNode tn = null;

            if (TRV.SelectedNode != null)
            {
                // The copy keeps the node id, caption, open database path and language, which the
                // favourites refresh reads back to reopen that database in that language.
                tn = new TreeNode();
                tn.Name = TRV.SelectedNode.Name;
                tn.Text = TRV.SelectedNode.Text;
                tn.Tag = sq.Path_BazaDanych;
                tn.SelectedImageKey = sq.ActualLang;
            }

            // Saved favourites not shown yet in this run are read first, so the save below keeps
            // them.
            if (TR_View_Ulubione.Nodes.Count == 0)
            {
                TreeNode zapisane = new AP2.LoadClose().OdczytUlubionych();
                if (zapisane != null) { TR_View_Ulubione.Nodes.Add(zapisane); }
            }
            // New favourites go under the first root folder; when there is none, a root folder is
            // made first.
            if (TR_View_Ulubione.Nodes.Count > 0)
            {
              TR_View_Ulubione.Nodes[0].Nodes.Add(tn);      
            }
            else
            {
                TreeNode tn2 = new TreeNode();
                tn2.Text = "Garbelio";

                // The leading "[" marks a folder, the '|' lets TR_View_Ulubione_MouseDown allow
                // renaming, and the tick count keeps folder names apart.
                tn2.Name = "[" + DateTime.Now.ToString() + "|" + DateTime.Now.Ticks.ToString() + "]";
                TR_View_Ulubione.Nodes.Add(tn2);
                TR_View_Ulubione.Nodes[0].Nodes.Add(tn);
            }

            // Saved at once; the control panel is then switched to its favourites entry by setting
            // the combo text and calling its change handler directly.
            AP2.LoadClose ld = new AP2.LoadClose();
            ld.ZapisUlubionych(TR_View_Ulubione);
            panel_control.DataBaseComboBox.Text = tekstyopisow.ulubione;
            panel_control.DataBaseComboBox_SelectedIndexChanged(null, null);
            TR_View_Ulubione.SelectedNode = tn;
        }

        #endregion

        /// <summary>
        /// Zdarzenie odpowiada za zmiane "zawartości" okienka w lewej górnej 
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any page after the first collapses the display panel's second split pane.
            if (tabControl1.SelectedIndex >= 0) 
            {
                if (tabControl1.SelectedIndex > 0)
                {
                  panel_wyswietlanie.splitContainer1.Panel2Collapsed = true;
                }
                TabPage tb = this.tabControl1.TabPages[this.tabControl1.SelectedIndex];
                if (tb.Name.IndexOf("Search engine") == 0)
                {
                    try
                    {
                        // The search page holds its SearchPanel as the first control; errors in
                        // this branch are ignored.
                        SearchPanel     sp = (SearchPanel)tb.Controls[0];

                        // Clearing the last shown text lets the focused hit be shown again when
                        // the list event is replayed below.
                        last_sel_help = "";
                        panel_wyswietlanie.AddEmptyPage();
                        lv_SelectedIndexChanged(sp.LB, null);
                        tb.Controls[0].Focus();
                    }
                    catch { }
                }
                else
                {
                    panel_wyswietlanie.AddEmptyPage();
                    // The favourites page shows its own selection; LastSelectedNode is a catalogue
                    // node.
                    if (tb == TabPage_ULUBIONE)
                    {
                        panel_wyswietlanie.TR_View_ULUBIONE_AfterSelect_Refresh(TR_View_Ulubione.SelectedNode);
                        panel_wyswietlanie.TabControl_Haupt_SelectedIndexChanged_1(null, null);
                    }
                    else if (LastSelectedNode != null)
                    {
                        panel_wyswietlanie.TR_View_AfterSelect_Refresh(LastSelectedNode);
                        panel_wyswietlanie.TabControl_Haupt_SelectedIndexChanged_1(null, null);
                    }
                    else 
                    { 
                        try
                        {
                            // First visit with nothing remembered: the first page's first control
                            // becomes TR_View and its first root the remembered node; an empty
                            // page or tree throws into the catch.
                            TR_View = (TreeView)tabControl1.TabPages[0].Controls[0];
                            LastSelectedNode = TR_View.Nodes[0];
                            panel_wyswietlanie.TabControl_Haupt_SelectedIndexChanged_1(null, null);
                        }
                        catch { }
                    }
                    // Focus goes to TR_View, which after the branch above may be the tree taken
                    // from the first page.
                    TR_View.Focus();
                }
                // On any later page, when the chosen database entry contains the user-libraries
                // marker, the display is reset to the empty page.
                if (this.tabControl1.SelectedIndex > 0)
                {
                    MidaNo.ComboBoxExItem cbi = (MidaNo.ComboBoxExItem)panel_control.DataBaseComboBox.SelectedItem;
                    if (cbi.Text.IndexOf(tekstyopisow.sync_Biblioteki_użytkowników_w_serwisie_wwwarchispacepl) >=0)
                    { 
                        panel_wyswietlanie.AddEmptyPage();
                    }
                }
            }
        }

        /// <summary>
        /// Otwiera nowe okno z wyszukiwarką
        /// </summary>
        /// <param name="szukany_txt"></param>
        public void ShowSearchPanel(string szukany_txt)
        {
            int _SearchPanelIndex = tabControl1.TabPages.IndexOfKey("Search engine");
            // Whether the favourites page is in tabControl1 decides the search mode: when absent,
            // the search runs with true and the panel is disabled, with CBMath keeping its enabled
            // state.
            int _UlubionePanelIndex = tabControl1.TabPages.IndexOf(TabPage_ULUBIONE);

            if (_SearchPanelIndex >= 0)
            {
                TabPage tp = tabControl1.TabPages[_SearchPanelIndex];
                tp.Text = tekstyopisow.searchpanel_wyszukaj;
                tp.Name = "Search engine";
                // An existing search page is reused: its first control is taken as the panel and
                // wired again, then the page is selected.
                searchpanel = (SearchPanel)tp.Controls[0];
                searchpanel.glowna_forma = this;
                searchpanel.Dock = DockStyle.Fill;
                searchpanel.tekstyopisow = tekstyopisow;
                if (_UlubionePanelIndex < 0)
                {
                    searchpanel.Search(szukany_txt, true);
                    bool cb = searchpanel.CBMath.Enabled;
                    searchpanel.DisablePanel(true);
                    searchpanel.CBMath.Enabled = cb;
                }
                else
                {
                    searchpanel.Search(szukany_txt, false);
                    searchpanel.DisablePanel(false);
                }

                tabControl1.SelectedTab = tp;
                return;
            }

            TabPage tpn = new TabPage(tekstyopisow.searchpanel_wyszukaj);
            tpn.Text = tekstyopisow.searchpanel_wyszukaj;
            tpn.Name = "Search engine";

            searchpanel = new SearchPanel();
            searchpanel.glowna_forma = this;
            searchpanel.tekstyopisow = tekstyopisow;
            tpn.Controls.Add(searchpanel);
            if (_UlubionePanelIndex < 0)
            {
                // A new panel with no search text is left as created when the favourites page is
                // absent.
                if (szukany_txt.Length > 0)
                {
                    searchpanel.Search(szukany_txt, true);

                    bool cb = searchpanel.CBMath.Enabled;
                    searchpanel.DisablePanel(true);
                    searchpanel.CBMath.Enabled = cb;
                }
            }
            else
            {
                searchpanel.Search(szukany_txt, false);
                searchpanel.DisablePanel(false);
            }
            tpn.BackColor = Color.WhiteSmoke;
            tabControl1.TabPages.Add(tpn);

            searchpanel.Dock = DockStyle.Fill;
            tabControl1.SelectedTab = tpn;
        }

        /// <summary>
        /// Zdarzenie wyboru wiersza w tabPage[1]
        /// </summary>
        public void lv_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The sender must be a ListView; its focused item is the one shown, not the selected
            // items.
            ListView LV = (ListView)sender;

            ListViewItem itm = LV.FocusedItem;

            // A repeated event for the item already shown is skipped.
            if (itm != null && last_sel_help != itm.Text)
            {
                last_sel_help = itm.Text;
                // Hits are looked up by item Name, which holds the node id, in the first page's
                // tree at every depth.
                TabPage tb = tabControl1.TabPages[0];
                TreeView TRV = (TreeView)tb.Controls[0];
                TreeNode[] tnarr = TRV.Nodes.Find(itm.Name, true);
                if (tnarr.Length > 0)
                {
                    // A favourite is shown from its own library, and a folder as an empty page.
                    if (TRV == TR_View_Ulubione) { panel_wyswietlanie.TR_View_ULUBIONE_AfterSelect_Refresh(tnarr[0]); }
                    else { panel_wyswietlanie.TR_View_AfterSelect_Refresh(tnarr[0]); }
                    // After the refresh the display panel is asked to show the first picture.
                    panel_wyswietlanie.TabControl_Haupt_SelectedIndexChanged_ShowFirstPicture(sender);
                }
                LV.Focus();

            }
        }


        /// <summary>
        /// Funkcja uruchamiana z mini zakładki szukaj
        /// </summary>
        /// <param name="Name"> Name czyli nodeid z listview</param>
        public void SelectItem(string Name)
        {
            // Same lookup as lv_SelectedIndexChanged: Name is the node id, found in the first
            // page's tree at any depth.
            TabPage tb = tabControl1.TabPages[0];
            TreeView TRV = (TreeView)tb.Controls[0];
            TreeNode[] tnarr = TRV.Nodes.Find(Name, true);
            if (tnarr.Length > 0)
            {
                if (TRV == TR_View_Ulubione) { panel_wyswietlanie.TR_View_ULUBIONE_AfterSelect_Refresh(tnarr[0]); }
                else { panel_wyswietlanie.TR_View_AfterSelect_Refresh(tnarr[0]); }
                // Switching to the first page raises tabControl1_SelectedIndexChanged, and setting
                // SelectedNode raises AfterSelect on a tree wired to TR_View_AfterSelect, so the
                // display may be refreshed again.
                tabControl1.SelectedIndex = 0;
                TRV.SelectedNode = tnarr[0];
                TRV.Focus();
            }
        }

        private void zwińToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Collapses the first page's catalogue tree; when that page has no "trv" control, the
            // favourites tree is collapsed instead. BeginUpdate and EndUpdate hold back redrawing
            // while nodes collapse.
            int ndx = tabControl1.TabPages[0].Controls.IndexOfKey("trv");
            if (ndx >= 0)
            {
                TreeView TRV = (TreeView)tabControl1.TabPages[0].Controls[ndx];
                TRV.BeginUpdate();
                TRV.CollapseAll();
                TRV.EndUpdate();
            }
            else
            {
                TR_View_Ulubione.BeginUpdate();
                TR_View_Ulubione.CollapseAll();
                TR_View_Ulubione.EndUpdate();
            }
        }

        private void pokażWGarbelioplToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                TreeView TRV = new TreeView();
                TRV.HideSelection = false;
                PodajAktualnyTreeView(ref TRV);
                if (TRV.SelectedNode != null)
                {
                    // Folder names contain "[" and exist only locally; a real node id is put into
                    // a web address and opened with Process.Start. Any error is swallowed.
                    if (TRV.SelectedNode.Name.IndexOf("[") < 0)
                    {
                        string s = "http://www.catalog.example/node/" + TRV.SelectedNode.Name;
                        Process.Start(s);
                    }
                    else
                    {
                        MessageBox.Show("Ten folder istnieje tylko na tym komputerze.", "SYMEZA Garbelio Assistant");
                    }
                }
            }
            catch { }
        }

        private void TR_View_Ulubione_MouseDown(object sender, MouseEventArgs e)
        {
            // MouseDown comes before MouseClick, so the right-click menu acts on the node under
            // the pointer; its Name is also stored in the delete item's Tag.
            TreeNode tr = TR_View_Ulubione.GetNodeAt(e.X, e.Y);
            if (tr != null)
            {
                usuńToolStripMenuItem2.Tag = tr.Name;

                TR_View_Ulubione.SelectedNode = tr;
                // Only folders, whose names have '|' after the first character, can be renamed;
                // items keep their catalogue text.
                if (tr.Name.IndexOf('|') > 0)
                { TR_View_Ulubione.LabelEdit = true; }
                else { TR_View_Ulubione.LabelEdit = false; }
            }
        }

        private void usuńToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // Removes the node with its whole subtree; the tree is saved even when nothing was
            // selected.
            TreeNode tr = TR_View_Ulubione.SelectedNode;
            if (tr != null)
            {
                tr.Remove();
            }
            ZapiszZmiany();
        }

        private void dodajToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode tr = TR_View_Ulubione.SelectedNode;
            TreeNode tr2 = new TreeNode();
            tr2.Text = "Garbelio -" + tekstyopisow.ulubione;
            // Same naming scheme as the root folder made in TSMI_AddToUlubione_Click.
            tr2.Name = "[" + DateTime.Now.ToString() + "|" + DateTime.Now.Ticks.ToString() + "]";
            if (tr != null)
            {
                tr.Expand();

                // A selected folder gets the new folder inside it; a selected item gets it as a
                // sibling, at the top level when the item has no parent.
                if (tr.Name.IndexOf('|') > 0) { tr.Nodes.Add(tr2); }
                else 
                {
                    if (tr.Parent != null)
                    { tr.Parent.Nodes.Add(tr2); }
                    else { TR_View_Ulubione.Nodes.Add(tr2); }
                }
            }
            else { TR_View_Ulubione.Nodes.Add(tr2); }
            // Editing starts at once; this save stores the default caption, and
            // TR_View_Ulubione_AfterLabelEdit saves again with the typed one.
            TR_View_Ulubione.LabelEdit = true;
            tr2.BeginEdit();
            ZapiszZmiany();
        }

        // A renamed folder is saved with its new text, which the tree sets only after this event.
        private void TR_View_Ulubione_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Label is null when the edit was cancelled, and then the text is left as it was.
            if (e.Label != null) { e.Node.Text = e.Label; }
            ZapiszZmiany();
        }

        /// <summary>
        /// Writes the whole favourites tree each time; called after every drop, delete, add and
        /// rename.
        /// </summary>
        void  ZapiszZmiany()
        {
            AP2.LoadClose ld = new AP2.LoadClose();
            ld.ZapisUlubionych(TR_View_Ulubione);
        }
    }
}
