/*
 * Builds the WinForms tab pages that show an object's detail drawings, photos and laying patterns
 * as lists of image buttons. The data comes from queries on the shared MidaNo.SQL instance. Each
 * of the three classes has CreateComponent, which calls FillTab and then sets the page caption
 * from a Multilangue string. FillTab nests FlatTabControl pages and hands each data row to
 * Preview.CreateImageButtons, which fills a Picture_Lista. The event handlers either push the
 * shared Picture_Preview5 behind the tabs or fill it from the first button of the selected tab and
 * bring it to the front.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Data;
using FlatTabControl;
using System.Drawing;
using MidaNo;

namespace Wyswietlanie_Typy
{
    /// <summary>
    /// Builds the detail-drawings page: one sub-tab per drawing group of the object, each holding a
    /// Picture_Lista of drawing buttons.
    /// </summary>
    class CLASS_DETAILDRAWING
    {
        MidaNo.SQL sq;
        Multilangue tekstyopisow;

        Wyswietlanie.Picture_Preview5 picPreview1;
        Wyswietlanie.Preview preview;

        /// <summary>
        /// Overwritten in the constructor, so this literal only holds until construction finishes.
        /// </summary>
        string Path_BazaDanychOBJ = "C:\\uzytkownik\\Ikony\\public\\objdata\\\\";
        System.Windows.Forms.ImageList imageList1 = new System.Windows.Forms.ImageList();
        /// <summary>
        /// One 100x100 image list per instance, passed by ref to every CreateImageButtons call, so
        /// all tabs built by this instance add to the same list.
        /// </summary>
        System.Windows.Forms.ImageList imageliste = new System.Windows.Forms.ImageList();

        /// <summary>
        /// The preview argument may be null; FillTab then creates a Wyswietlanie.Preview on first
        /// use and keeps it for later calls.
        /// </summary>
        public CLASS_DETAILDRAWING(MidaNo.SQL sql, Multilangue TekstyOpisow, Wyswietlanie.Picture_Preview5 PicPrev, Wyswietlanie.Preview PreView)
        {
            sq = sql;

            tekstyopisow = TekstyOpisow;

            picPreview1 = PicPrev;
            preview = PreView;

            // Replaces the last path segment of Path_BazaDanych with objdata, e.g.
            // D:\data\base.mdb becomes D:\data\objdata\. The path must contain a backslash,
            // otherwise LastIndexOf returns -1 and Substring throws.
            Path_BazaDanychOBJ = sq.Path_BazaDanych.Substring(0, sq.Path_BazaDanych.LastIndexOf('\\'));
            Path_BazaDanychOBJ += @"\objdata\";
            imageliste.ImageSize = new Size(100, 100);
        }

        /// <summary>
        /// Only dt, act_id and FullTreePath shape the result; the page is named and captioned with
        /// the localized detale text.
        /// </summary>
        public TabPage CreateComponent( DataTable dt, long act_id, bool robic_zakładki, string FullTreePath, bool EventMove, bool EventClick)
        {
            System.IO.Stream imageStream = null;
            System.Reflection.Assembly thisExe;
            thisExe = System.Reflection.Assembly.GetExecutingAssembly();

            // The resource name is a manifest name, so the image must be embedded in the executing
            // assembly under exactly this name.
            imageStream = thisExe.GetManifestResourceStream("AP2.Resources.bullet_triangle_blue.png");

            Image img = Image.FromStream(imageStream);
            img.Dispose();
            imageStream.Dispose();

            imageList1 = new System.Windows.Forms.ImageList();
            imageList1.ImageSize = new System.Drawing.Size(16, 16);

            TabPage a = FillTab(ref dt, ref act_id, robic_zakładki, FullTreePath);
            a.BackColor = System.Drawing.Color.WhiteSmoke;
            a.Name = tekstyopisow.detale;
            a.Text = tekstyopisow.detale;
            a.ImageIndex = 0;
            return a;
        }
        /// <summary>
        /// First creates an empty sub-tab for each group returned by GrupyTypowRysunkow for act_id.
        /// Then it places each row of dt into the sub-tab whose Name matches that drawing's group.
        /// </summary>
        public TabPage FillTab(ref DataTable dt, ref long act_id, bool robic_zakładki, string FullTreePath)
        {

            TabPage MainTp = new TabPage();
            FlatTabControl.FlatTabControl TBCnt = new FlatTabControl.FlatTabControl();

            DataRowCollection MyRow = dt.Rows;

            DataTable dtTypyGenerowanie = new DataTable();
            // Column 0 of each result row is the group name; it becomes both the sub-tab caption
            // and its key for IndexOfKey below.
            sq.GrupyTypowRysunkow(ref act_id, ref dtTypyGenerowanie);

            System.Collections.ArrayList alTabPages = new System.Collections.ArrayList();


            foreach (DataRow r in dtTypyGenerowanie.Rows)
            {
                TabPage tbpage = new TabPage();
                tbpage.ImageIndex = 0;
                tbpage.Text = r[0].ToString();
                alTabPages.Add(tbpage);
            }
            // Queried once per call and used as the caption prefix for every button on this page.
            string PrefObject = sq.GetObjectDescription(ref act_id);

            foreach (DataRow type in dtTypyGenerowanie.Rows)
            {
                TabPage TBPage2 = new TabPage();
                // The two trailing spaces only pad the caption; Name keeps the bare group name so
                // the later key lookup still matches.
                TBPage2.Text = type[0].ToString() + "  ";
                TBPage2.Name = type[0].ToString();
                TBPage2.ImageIndex = 0;
                TBPage2.BackColor = System.Drawing.Color.WhiteSmoke;
                Wyswietlanie.Picture_Lista pl2 = new Wyswietlanie.Picture_Lista();
                TBPage2.Controls.Add(pl2);
                pl2.Dock = System.Windows.Forms.DockStyle.Fill;
                TBCnt.TabPages.Add(TBPage2);
            }

            // A single ButtonEvent object is shared by all buttons created below, so all of them
            // get click, move and right-button handling.
            MidaNo.ButtonEvent be = new MidaNo.ButtonEvent();
            be.EventClick = true;   //   Zdarzenie kliknięcia  na przycisk - otwarcie widoku rysunku
            be.EventMove = true;    //   Zdarzenie przemieszczenia myszy nad przyciskiem
            be.EventRightButton = true; //   Zdarzenie przyciśnięcia prawego klawisza myszy nad przyciskiem

            foreach (DataRow type in MyRow)
            {
                DataTable dtTypy = new DataTable();
                string ID = type["linkid"].ToString();
                // dt rows must carry a linkid column; TypyRysunkow must return at least one row
                // for it, or Rows[0] throws.
                sq.TypyRysunkow(ref ID, ref dtTypy);
                // Column 2 of the first type row must equal a group name from GrupyTypowRysunkow;
                // otherwise IndexOfKey returns -1 and the indexer throws, aborting the whole page.
                TabPage TBPage2 = TBCnt.TabPages[TBCnt.TabPages.IndexOfKey(dtTypy.Rows[0][2].ToString())];
                TBPage2.ImageIndex = 0;
                // Each group sub-tab was built with its Picture_Lista as its only control, so
                // Controls[0] is always that list.
                Wyswietlanie.Picture_Lista pl2 = (Wyswietlanie.Picture_Lista)TBPage2.Controls[0];
                
                // The handler is added once per dt row, so a sub-tab holding several drawings gets
                // several identical handlers.
                TBPage2.MouseLeave += new EventHandler(Return_TBP_MouseLeave);

                DataRow rMatKonf = type;
                if (preview == null) preview = new Wyswietlanie.Preview();
                // Adds the drawing's button(s) to the group's list; act_id is passed as text,
                // unlike in the image group page, which passes null.
                preview.CreateImageButtons(Path_BazaDanychOBJ, ref rMatKonf, ref pl2, ref imageliste, FullTreePath, PrefObject, be, act_id.ToString());
                
                pl2.Dock = System.Windows.Forms.DockStyle.Fill;

            }

            TBCnt.MouseLeave += new EventHandler(Return_TBP_MouseLeave);

            MainTp.Controls.Add(TBCnt);
            TBCnt.Dock = System.Windows.Forms.DockStyle.Fill;

            MainTp.MouseLeave += new EventHandler(Return_TBP_MouseLeave);

            return MainTp;
        }

        /// <summary>
        /// Pushes the shared preview behind the tabs when the mouse leaves a sub-tab, the tab
        /// control or the main page.
        /// </summary>
        private void Return_TBP_MouseLeave(object sender, EventArgs e)
        {
            picPreview1.SendToBack();
        }


    }

    /// <summary>
    /// Builds the photo page: one tab per object row of dt, each holding buttons for that object's
    /// sub-objects.
    /// </summary>
    class CLASS_IMAGEGROUP
    {
        MidaNo.SQL sq;
        Multilangue tekstyopisow;

        Wyswietlanie.Picture_Preview5 picPreview1;
        Wyswietlanie.Preview preview;

        string Path_BazaDanychOBJ = "C:\\uzytkownik\\Ikony\\public\\objdata\\\\";
        System.Windows.Forms.ImageList imageList1 = new System.Windows.Forms.ImageList();
        System.Windows.Forms.ImageList imageliste = new System.Windows.Forms.ImageList();
        System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AP2", System.Reflection.Assembly.GetExecutingAssembly());

        /// <summary>
        /// Same setup as the detail-drawing class; see the path rule there.
        /// </summary>
        public CLASS_IMAGEGROUP(MidaNo.SQL sql, Multilangue TekstyOpisow, Wyswietlanie.Picture_Preview5 PicPrev, Wyswietlanie.Preview PreView)
        {
            sq = sql;

            tekstyopisow = TekstyOpisow;

            picPreview1 = PicPrev;
            preview = PreView;

            Path_BazaDanychOBJ = sq.Path_BazaDanych.Substring(0, sq.Path_BazaDanych.LastIndexOf('\\'));
            Path_BazaDanychOBJ += @"\objdata\";
            imageliste.ImageSize = new Size(100, 100);
        }

        /// <summary>
        /// Unlike the other two classes, FillTab here receives EventMove and EventClick, and the
        /// page is captioned with the localized zdjecia text. FillTab can return null, and this
        /// method dereferences its result directly.
        /// </summary>
        public TabPage CreateComponent( DataTable dt, long act_id, bool robic_zakładki, string FullTreePath, bool EventMove, bool EventClick)
        {
            System.IO.Stream imageStream = null;
            System.Reflection.Assembly thisExe;
            thisExe = System.Reflection.Assembly.GetExecutingAssembly();

            imageStream = thisExe.GetManifestResourceStream("AP2.Resources.bullet_triangle_blue.png");

            Image img = Image.FromStream(imageStream);
            img.Dispose();
            imageStream.Dispose();

            imageList1 = new System.Windows.Forms.ImageList();
            imageList1.ImageSize = new System.Drawing.Size(16, 16);

            TabPage a = FillTab(ref dt, ref act_id, robic_zakładki, FullTreePath, EventMove, EventClick);
            a.BackColor = System.Drawing.Color.WhiteSmoke;
            a.Name = tekstyopisow.zdjecia;
            a.Text = tekstyopisow.zdjecia;
            return a;

        }

        /// <summary>
        /// Returns a page wrapping one sub-tab per dt row when dt has more than one row. With one
        /// row it returns that row's own tab, or null when the row produced no buttons. With
        /// several rows it returns null only if none of them produced a button.
        /// </summary>
        public TabPage FillTab(ref DataTable dt, ref long act_id, bool robic_zakładki, string FullTreePath, bool EventMove, bool EventClick)
        {

            TabPage MainTp = new TabPage();
            FlatTabControl.FlatTabControl TBCnt = new FlatTabControl.FlatTabControl();

            DataRowCollection MyRow = dt.Rows;

            // Counts buttons across all rows, not per row, so a multi-row page is kept if any row
            // has at least one sub-object.
            int liczba = 0;
            foreach (DataRow typy in MyRow)
            {
                string objectID = typy["linkid"].ToString();

                DataTable dtTypyUlosz_Pattern_Image = new DataTable();
                // ListaObiektow must return at least one row for the object, or MyRowTypyUlosz[0]
                // throws.
                sq.ListaObiektow(ref objectID, ref dtTypyUlosz_Pattern_Image);
                DataRowCollection MyRowTypyUlosz = dtTypyUlosz_Pattern_Image.Rows;
                DataRow MyRowV1 = MyRowTypyUlosz[0];
                string name1 = MyRowV1[1].ToString();

                if (MyRowTypyUlosz.Count > 1)
                {
                    MyRowV1 = MyRowTypyUlosz[1];
                    string name2 = MyRowV1[1].ToString();
                }

                TabPage TBPage = new TabPage();

                Wyswietlanie.Picture_Lista pl = new Wyswietlanie.Picture_Lista();
                TBPage.Name = typy["linkid"].ToString();
                TBPage.ImageIndex = 0;
                TBPage.Text = typy["nazwa"].ToString();

                // Queried again on every row with the same act_id, so every tab gets the same
                // caption prefix.
                string PrefObject = sq.GetObjectDescription(ref act_id);
                DataTable dtTypyUlosz_Pattern_2 = new DataTable();
                sq.ListaPodobiektow_ObjID(ref objectID, ref dtTypyUlosz_Pattern_2);
                DataRowCollection MyRow_2 = dtTypyUlosz_Pattern_2.Rows;

                // A new ButtonEvent per row; click is off here, while mouse move and right button
                // stay on.
                MidaNo.ButtonEvent be = new MidaNo.ButtonEvent();
                be.EventClick = false;  //   Zdarzenie kliknięcia  na przycisk - Uruchomienie podglądu w program udostępnionym w Windows
                be.EventMove = true;
                be.EventRightButton = true;

                if (MyRow_2.Count > 0)
                {
                    foreach (DataRow type in MyRow_2)
                    {
                        DataRow rMatKonf = type;
                        if (preview == null) preview = new Wyswietlanie.Preview();
                        // Each sub-object row becomes a button in this row's list; no act_id text
                        // is passed.
                        preview.CreateImageButtons(Path_BazaDanychOBJ, ref rMatKonf, ref pl, ref imageliste, FullTreePath, PrefObject, be, null);
                        liczba++;

                    }
                }
                TBPage.Controls.Add(pl);
                pl.Dock = System.Windows.Forms.DockStyle.Fill;
                TBPage.BackColor = System.Drawing.Color.WhiteSmoke;
                // Decided inside the loop: with a single dt row the method returns on the first
                // pass, so the wrapper page, its tab control and its selection handler are never
                // used.
                if (MyRow.Count > 1)
                {
                    TBCnt.TabPages.Add(TBPage);
                }
                else if (liczba != 0)
                {
                    return TBPage;
                }
                else
                    return null;
                
            }
            // Reached only with several rows; a page with no buttons at all is dropped as null.
            if (liczba == 0)
            {
                return null;
            }
            MainTp.Controls.Add(TBCnt);
            TBCnt.Dock = System.Windows.Forms.DockStyle.Fill;
            // The selection handler is attached only to the multi-row tab control, so a single-row
            // page returned directly never updates the preview on its own.
            TBCnt.SelectedIndexChanged += new EventHandler(TBCnt_SelectedIndexChanged); 

            return MainTp;
        }
        /// <summary>
        /// Shows the first button of the newly selected tab in the shared preview. ArrText[3] is
        /// the image, and the text is ArrText[2] with " - " and ArrText[1] appended when that is
        /// not null, e.g. Floor and A1 give "Floor - A1".
        /// </summary>
        private void TBCnt_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                TabControl TBCnt = (TabControl)sender;
                TabPage tp = TBCnt.SelectedTab;
                if (tp != null)
                {
                    // The first child of the selected page is expected to be its Picture_Lista, as
                    // FillTab adds it first.
                    Control cx = tp.Controls[0];
                    string BType = cx.GetType().ToString();
                    // The type name is compared as a string: renaming or moving Picture_Lista
                    // silently disables the preview update.
                    if (BType == "Wyswietlanie.Picture_Lista")
                    {
                        Wyswietlanie.Picture_Lista pl = (Wyswietlanie.Picture_Lista)cx;
                        // Throws on a tab with no buttons; the empty catch below then leaves the
                        // preview as it was.
                        Wyswietlanie.ListViewButton lvb = (Wyswietlanie.ListViewButton)pl.flowLayoutPanel1.Controls[0];
                        picPreview1.SetImage(lvb.ArrText[3]);

                        string NaSu = lvb.ArrText[2];
                        if (lvb.ArrText[1] != null)
                            NaSu += " - " + lvb.ArrText[1];
                        picPreview1.SetText(NaSu);

                        picPreview1.BringToFront();
                        picPreview1.Dock = System.Windows.Forms.DockStyle.Fill;
                    }
                }

            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Builds the laying-patterns page: one tab per pattern. Each pattern tab holds an inner tab
    /// control with one sub-tab per drawing group, plus a description tab when the pattern has
    /// description text.
    /// </summary>
    class CLASS_PATTERN
    {
        MidaNo.SQL sq;
        Multilangue tekstyopisow;

        Wyswietlanie.Picture_Preview5 picPreview1;
        Wyswietlanie.Preview preview;

        string Path_BazaDanychOBJ = "C:\\uzytkownik\\Ikony\\public\\objdata\\\\";
        System.Windows.Forms.ImageList imageList1 = new System.Windows.Forms.ImageList();
        System.Windows.Forms.ImageList imageliste = new System.Windows.Forms.ImageList();

        public CLASS_PATTERN(MidaNo.SQL sql, Multilangue TekstyOpisow, Wyswietlanie.Picture_Preview5 PicPrev, Wyswietlanie.Preview PreView)
        {
            sq = sql;

            tekstyopisow = TekstyOpisow;

            picPreview1 = PicPrev;
            preview = PreView;

            Path_BazaDanychOBJ = sq.Path_BazaDanych.Substring(0, sq.Path_BazaDanych.LastIndexOf('\\'));
            Path_BazaDanychOBJ += @"\objdata\";
            imageliste.ImageSize = new Size(100, 100);
        }

        /// <summary>
        /// Captions the page with the localized wzory_ulozen text; FillTab here never returns null.
        /// </summary>
        public TabPage CreateComponent(DataTable dt, long act_id, bool robic_zakładki, string FullTreePath, bool EventMove, bool EventClick)
        {
            System.IO.Stream imageStream = null;
            System.Reflection.Assembly thisExe;
            thisExe = System.Reflection.Assembly.GetExecutingAssembly();

            imageStream = thisExe.GetManifestResourceStream("AP2.Resources.bullet_triangle_blue.png");

            Image img = Image.FromStream(imageStream);
            img.Dispose();
            imageStream.Dispose();

            imageList1 = new System.Windows.Forms.ImageList();
            imageList1.ImageSize = new System.Drawing.Size(16, 16);

            TabPage a = FillTab(ref dt, ref act_id, robic_zakładki, FullTreePath);
            a.BackColor = System.Drawing.Color.WhiteSmoke;
            a.Name = tekstyopisow.wzory_ulozen;
            a.Text = tekstyopisow.wzory_ulozen;
            a.ImageIndex = 0;
            return a;
        }
        /// <summary>
        /// For each pattern row in dt, first creates the group sub-tabs from GrupyTypowRysunkow_II.
        /// It then places every drawing from RysunkiPattern into the sub-tab keyed by its group,
        /// the same way the detail-drawing page does.
        /// </summary>
        public TabPage FillTab(ref DataTable dt, ref long act_id, bool robic_zakładki, string FullTreePath)
        {
            TabPage MainTp = new TabPage();
            FlatTabControl.FlatTabControl TBCnt = new FlatTabControl.FlatTabControl();
            DataRowCollection MyRow = dt.Rows;

            //Kolekcja wierszy tabeli dt
            PictureBox picdisc = new PictureBox();

            // Fetched once for all patterns; each drawing extends it with its own nazwa2 below.
            string PrefObject = sq.GetObjectDescription(ref act_id);

            foreach (DataRow pattern in MyRow)
            {
                string PatternId = pattern["linkid"].ToString();

                TabPage TBPage = new TabPage();
                TBPage.BackColor = System.Drawing.Color.WhiteSmoke;
                TBPage.Name = pattern["linkid"].ToString();
                TBPage.Text = pattern["nazwa"].ToString();
                TBPage.ImageIndex = 0;

                // The inner control gets the group tabs first and the description tab last, so the
                // first inner page is a group tab whenever the pattern has at least one group.
                FlatTabControl.FlatTabControl TBCnt2 = new FlatTabControl.FlatTabControl();
                TabPage TBPage2 = new TabPage();
                TBPage2.Text = tekstyopisow.opisy;
                TBPage2.BackColor = System.Drawing.Color.WhiteSmoke;
                TBPage2.ImageIndex = 0;

                // Filled before the groups are built; whether the description tab is shown is
                // decided later from this text's length.
                Label Lb = new Label();
                Lb.Text = sq.OpisPattern(ref PatternId);
                TBPage2.Controls.Add(Lb);
                Lb.BackColor = System.Drawing.Color.WhiteSmoke;
                Lb.Dock = System.Windows.Forms.DockStyle.Fill;
                Lb.TextAlign = System.Drawing.ContentAlignment.TopLeft;
                Lb.BorderStyle = System.Windows.Forms.BorderStyle.None;

                DataTable dtTypyUlosz_Pattern = new DataTable();

                // Column 0 of each row names a drawing group; it is used as caption and as the key
                // for IndexOfKey.
                sq.GrupyTypowRysunkow_II(ref PatternId, ref dtTypyUlosz_Pattern);

                System.Collections.ArrayList alTabPages = new System.Collections.ArrayList();


                foreach (DataRow r in dtTypyUlosz_Pattern.Rows)
                {
                    TabPage tbpage = new TabPage();
                    tbpage.BackColor = System.Drawing.Color.WhiteSmoke;
                    tbpage.Text = r[0].ToString();
                    tbpage.ImageIndex = 0;
                    alTabPages.Add(tbpage);
                }
                // The list is not docked here; docking is set only when a drawing lands in it, so
                // a group without drawings keeps an undocked empty list.
                foreach (DataRow type in dtTypyUlosz_Pattern.Rows)
                {
                    TabPage TBPage2_2 = new TabPage();
                    TBPage2_2.BackColor = System.Drawing.Color.WhiteSmoke;
                    TBPage2_2.Text = type[0].ToString() + "  ";
                    TBPage2_2.Name = type[0].ToString();
                    TBPage2_2.ImageIndex = 0;
                    Wyswietlanie.Picture_Lista pl2 = new Wyswietlanie.Picture_Lista();
                    TBPage2_2.Controls.Add(pl2);
                    TBCnt2.TabPages.Add(TBPage2_2);
                }

                // Created per pattern, but shared by all drawing buttons of that pattern.
                MidaNo.ButtonEvent be = new MidaNo.ButtonEvent();
                be.EventClick = true;   //   Zdarzenie kliknięcia  na przycisk - otwarcie widoku rysunku
                be.EventMove = true;    //   Zdarzenie przemieszczenia myszy nad przyciskiem
                be.EventRightButton = true; //   Zdarzenie przyciśnięcia prawego klawisza myszy nad przyciskiem
                DataTable dtTypyUlosz_Pattern_2 = new DataTable();
                // Each returned row must have linkid and nazwa2 columns.
                sq.RysunkiPattern(ref PatternId, ref dtTypyUlosz_Pattern_2);

                DataRowCollection MyRow2_2 = dtTypyUlosz_Pattern_2.Rows;
                foreach (DataRow type in MyRow2_2)
                {
                    DataTable dtTypy = new DataTable();
                    string ID = type["linkid"].ToString();
                    sq.TypyRysunkow(ref ID, ref dtTypy);
                    // Same lookup as in the detail drawings: the group key is the platform's api
                    // name (column 2), which must equal a name returned by GrupyTypowRysunkow_II
                    // for this pattern or the indexer throws on -1.
                    TabPage TBPage2_2 = TBCnt2.TabPages[TBCnt2.TabPages.IndexOfKey(dtTypy.Rows[0][2].ToString())];
                    Wyswietlanie.Picture_Lista pl2 = (Wyswietlanie.Picture_Lista)TBPage2_2.Controls[0];

                    DataRow rMatKonf = type;
                    // Button captions combine the object description and the drawing's own name,
                    // e.g. Wall and Plan A give "Wall - Plan A".
                    string PrefObject2 = PrefObject + " - " + type["nazwa2"].ToString();

                    if (preview == null) preview = new Wyswietlanie.Preview();
                    // All patterns share this instance's imageliste, so images from every pattern
                    // end up in one list.
                    preview.CreateImageButtons(Path_BazaDanychOBJ, ref rMatKonf, ref pl2, ref imageliste, FullTreePath, PrefObject2, be, act_id.ToString());
                    

                    pl2.Dock = System.Windows.Forms.DockStyle.Fill;
                    TBPage2_2.ImageIndex = 0;
                    TBPage2_2.BackColor = System.Drawing.Color.WhiteSmoke;

                }

                TBPage.Controls.Add(TBCnt2);
                TBCnt2.SelectedIndexChanged += new EventHandler(TBCnt_SelectedIndexChanged);
                // An empty description leaves TBPage2 detached, so the tab only appears when
                // OpisPattern returned text.
                if (Lb.Text.Length > 0)
                    TBCnt2.TabPages.Add(TBPage2);
                TBCnt2.Dock = System.Windows.Forms.DockStyle.Fill;
                TBPage.ImageIndex = 0;
                TBPage.BackColor = System.Drawing.Color.WhiteSmoke;
                TBCnt.TabPages.Add(TBPage);
            }
            MainTp.Controls.Add(TBCnt);
            MainTp.BackColor = System.Drawing.Color.WhiteSmoke;

            TBCnt.Dock = System.Windows.Forms.DockStyle.Fill;
            // The same handler serves both levels: on the inner controls the selected page holds a
            // Picture_Lista, and on this outer one it holds the inner tab control.
            TBCnt.SelectedIndexChanged += new EventHandler(TBCnt_SelectedIndexChanged); 
            return MainTp;
        }

        /// <summary>
        /// Handles two layouts. A group sub-tab updates the preview directly from its list. A
        /// pattern tab whose first child is a tab control is walked down to a page, and that page's
        /// list is used. Any exception is swallowed and the preview stays unchanged.
        /// </summary>
        private void TBCnt_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                TabControl TBCnt = (TabControl)sender;
                TabPage tp = TBCnt.SelectedTab;
                if (tp != null)
                {
                    Control cx = tp.Controls[0];

                    string BType = cx.GetType().ToString();
                    // Exact type-name comparison, as in the image group handler; a subclass of
                    // Picture_Lista would not match.
                    if (BType == "Wyswietlanie.Picture_Lista")
                    {
                        Wyswietlanie.Picture_Lista pl = (Wyswietlanie.Picture_Lista)cx;
                        Wyswietlanie.ListViewButton lvb = (Wyswietlanie.ListViewButton)pl.flowLayoutPanel1.Controls[0];
                        picPreview1.SetImage(lvb.ArrText[3]);

                        string NaSu = lvb.ArrText[2];
                        if (lvb.ArrText[1] != null)
                            NaSu += " - " + lvb.ArrText[1];
                        picPreview1.SetText(NaSu);

                        picPreview1.BringToFront();
                        picPreview1.Dock = System.Windows.Forms.DockStyle.Fill;
                    }
                    // Reached when an outer pattern tab is selected; the preview then shows the
                    // first button of that pattern's first inner page.
                    if (BType == "FlatTabControl.FlatTabControl")
                    {
                        Control cy = cx;
                        // Descends through Controls[0] as long as the type name contains
                        // TabControl. For a tab control Controls[0] is its first page, not the
                        // selected one, so the description tab is reached only when it is the sole
                        // inner page.
                        while (cy.GetType().Name.IndexOf("TabControl") >= 0)
                        {
                            FlatTabControl.FlatTabControl tc = (FlatTabControl.FlatTabControl)cy;
                            cy = tc.Controls[0];
                        }
                        // The cast fails when the descent stops on a control that is not a
                        // TabPage; the empty catch then ends the handler.
                        TabPage innerPage = (TabPage)cy;
                        Control cz = innerPage.Controls[0];
                        BType = cz.GetType().ToString();
                        // A description tab holds a Label, so this check skips it and the preview
                        // is left unchanged.
                        if (BType == "Wyswietlanie.Picture_Lista")
                        {
                            Wyswietlanie.Picture_Lista pl = (Wyswietlanie.Picture_Lista)cz;
                            Wyswietlanie.ListViewButton lvb = (Wyswietlanie.ListViewButton)pl.flowLayoutPanel1.Controls[0];
                            picPreview1.SetImage(lvb.ArrText[3]);

                            string NaSu = lvb.ArrText[2];
                            if (lvb.ArrText[1] != null)
                                NaSu += " - " + lvb.ArrText[1];
                            picPreview1.SetText(NaSu);

                            picPreview1.BringToFront();
                            picPreview1.Dock = System.Windows.Forms.DockStyle.Fill;
                        }
                    }
                }

            }
            catch
            {
            }
        }

    }
}
