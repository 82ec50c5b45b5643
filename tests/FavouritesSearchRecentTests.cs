/*
 * Drives the program's real forms as a user would: each test starts the program with
 * Setup.StartProgram, acts through its controls by selecting items, calling PerformClick or
 * invoking protected On... handlers by reflection, and pumps messages with Application.DoEvents so
 * the handlers have run before anything is asserted. Libraries come from Katalog.Przyklad, and
 * saved state (the favourites file, the registry's LastUsed keys) is cleared first so earlier runs
 * cannot leak in. Dialogi answers the modal dialogs and records their text, and it stays alive
 * across restarts. Each started form is closed in a finally block, and several tests restart the
 * program to check what was saved.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>Favourites, the catalogue search and the recent-items strip, through the joined panels.</summary>
    public class FavouritesSearchRecentTests
    {
        /// <summary>Raises a control's event as the user's action would (OnClick, OnDragDrop ...).</summary>
        static void Zdarzenie(Control c, string metoda, EventArgs e)
        {
            // The protected handler is looked up on the control's runtime type, so an override in
            // a derived control runs just as it would for a real event.
            c.GetType().GetMethod(metoda, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });
            // Lets messages the handler posted (BeginInvoke calls, Dialogi's timer ticks) be
            // processed before the caller checks the result.
            Application.DoEvents();
        }

        static void Kliknij(ToolStrip menu, string pozycja)
        {
            // Items is indexed by the item's Name, not by its shown text.
            menu.Items[pozycja].PerformClick();
            Application.DoEvents();
        }

        static TreeView Drzewo(Eksplorer.PanelExplorer eksplorer)
        {
            // Relies on the catalogue tree being the first control of the first tab page, and the
            // cast throws if the layout differs.
            return (TreeView)eksplorer.tabControl1.TabPages[0].Controls[0];
        }

        static void Wybierz(ComboBox combo, string tekst)
        {
            // FindStringExact gives -1 when nothing matches, and SelectedIndex -1 only clears the
            // selection, so a wrong name surfaces as a failed assertion later on.
            combo.SelectedIndex = combo.FindStringExact(tekst);
            Application.DoEvents();
        }

        static string Opis(TreeNode n)
        {
            // Writes a tree as Text(children), recursively; for example, a root Garbelio holding a
            // childless Drzwi wewnętrzne gives "Garbelio(Drzwi wewnętrzne())".
            return n.Text + "(" + string.Join(",", n.Nodes.Cast<TreeNode>().Select(Opis)) + ")";
        }

        [Fact]
        public void A_favourite_moved_into_a_renamed_folder_survives_a_restart_and_reopens_its_library()
        {
            Setup.ClearLibraries();
            string plik = "";
            // Fills plik through ref with the application's folder, and the favourites file in it
            // is deleted so the test starts with no favourites.
            MidaNo.Language.GetApplicationPaths("APP", ref plik);
            File.Delete(plik + "Ulubione.xml");
            Katalog.Przyklad("kat71");
            // Only the second library is kept, because its Sciezka is compared later with the Tag
            // of the favourite made from it.
            Katalog b = Katalog.Przyklad("kat72");
            using (Dialogi dialogi = new Dialogi())
            {
                AP2.PAA_StartForm form = Setup.StartProgram("pl");
                Eksplorer.PanelExplorer eksplorer = form.asystent.PanelEksplorera;
                ComboBox combo = form.asystent.PanelKontrolny.DataBaseComboBox;
                TreeView ul = eksplorer.TR_View_Ulubione;
                try
                {
                    Wybierz(combo, "Katalog kat72");
                    TreeView tv = Drzewo(eksplorer);
                    // Find searches Name keys at every depth; node 103 is Drzwi wewnętrzne in
                    // Przyklad's tree, and [0] throws if it is missing.
                    tv.SelectedNode = tv.Nodes.Find("103", true)[0];
                    Kliknij(eksplorer.TRV_Menu_Right, "TSMI_AddToUlubione");
                    // The combo turns to favourites, which hold the node under a new root folder.
                    Assert.Equal("Ulubione", combo.Text);
                    Assert.Same(eksplorer.TabPage_ULUBIONE, eksplorer.tabControl1.SelectedTab);
                    // Kept so it can be dragged into the new folder later.
                    TreeNode fav = ul.Nodes[0].Nodes[0];
                    Assert.Equal("Garbelio(Drzwi wewnętrzne())", Opis(ul.Nodes[0]));
                    // The root folder was shown as an empty page, and the pane with it.
                    Assert.True(form.asystent.PanelWyswietlania.TabControl_Haupt.Visible);

                    // A new folder beside it, named by label edit (no events in between: a focus
                    // change would end the edit).
                    eksplorer.ContextMenu_Ulubione.Items["dodajToolStripMenuItem"].PerformClick();
                    // The new folder is added as the root's second child, after the favourite.
                    TreeNode folder = ul.Nodes[0].Nodes[1];
                    Assert.True(folder.IsEditing);
                    ul.Controls.OfType<TextBox>().Single().Text = "Moje drzwi";
                    // The argument false commits the edit instead of cancelling it, so the label
                    // the program receives is "Moje drzwi".
                    folder.EndEdit(false);
                    // Selecting a folder shows an empty page (its name is no node id).
                    ul.SelectedNode = folder;
                    Application.DoEvents();

                    // The favourite is dragged onto the folder.
                    Rectangle r = folder.Bounds;
                    // DragEventArgs carry screen coordinates, so a point two pixels inside the
                    // folder's row is converted from the tree's client coordinates.
                    Point cel = ul.PointToScreen(new Point(r.X + 2, r.Y + 2));
                    // The DataObject carries the TreeNode itself, with no keys held (key state 0).
                    Zdarzenie(ul, "OnDragDrop", new DragEventArgs(new DataObject(fav), 0, cel.X, cel.Y, DragDropEffects.Move, DragDropEffects.Move));
                    Assert.Equal("Garbelio(Moje drzwi(Drzwi wewnętrzne()))", Opis(ul.Nodes[0]));
                }
                finally
                {
                    Setup.Close(form);
                }

                // After a restart, a favourite added before favourites are shown joins the saved ones.
                form = Setup.StartProgram("pl");
                eksplorer = form.asystent.PanelEksplorera;
                combo = form.asystent.PanelKontrolny.DataBaseComboBox;
                ul = eksplorer.TR_View_Ulubione;
                try
                {
                    Wybierz(combo, "Katalog kat71");
                    TreeView tv = Drzewo(eksplorer);
                    tv.SelectedNode = tv.Nodes.Find("105", true)[0];
                    Kliknij(eksplorer.TRV_Menu_Right, "TSMI_AddToUlubione");
                    // A single root shows the new favourite joined the saved tree rather than
                    // forming a second root.
                    Assert.Single(ul.Nodes);
                    Assert.Equal("Garbelio(Moje drzwi(Drzwi wewnętrzne()),Okno dachowe())", Opis(ul.Nodes[0]));
                    TreeNode folder = ul.Nodes[0].Nodes[0];
                    // Folders are told apart by a Name that starts with "[" and by having no Tag.
                    Assert.StartsWith("[", folder.Name);
                    Assert.Null(folder.Tag);
                    TreeNode fav = folder.Nodes[0];
                    // A favourite keeps its node id as Name, its library path as Tag and its
                    // language as SelectedImageKey.
                    Assert.Equal(new[] { "103", b.Sciezka, "pl" }, new[] { fav.Name, (string)fav.Tag, fav.SelectedImageKey });

                    // The favourites view offers the search, which runs over the favourites.
                    eksplorer.tabControl1.SelectedIndex = eksplorer.tabControl1.TabPages.IndexOfKey("Search engine");
                    Application.DoEvents();
                    Eksplorer.SearchPanel sp = eksplorer.searchpanel;
                    TextBox fraza = (TextBox)sp.Controls.Find("SzukanaFraza", true)[0];
                    fraza.Text = "szafa";
                    ((Button)sp.Controls.Find("SearchButton", true)[0]).PerformClick();
                    // No favourite's name contains "szafa", so the list stays empty.
                    Assert.Empty(sp.LB.Items);
                    fraza.Text = "dachowe";
                    ((Button)sp.Controls.Find("SearchButton", true)[0]).PerformClick();
                    // Single fails unless the search lists exactly one item, Okno dachowe.
                    ListViewItem wynik = sp.LB.Items.Cast<ListViewItem>().Single();
                    Assert.Equal("105", wynik.Name);
                    wynik.Focused = true;
                    wynik.Selected = true;
                    // Setting Focused and Selected and then pumping messages runs the list's
                    // selection handler, which sets last_sel_help to the item's name.
                    Application.DoEvents();
                    Assert.Equal("Okno dachowe", eksplorer.last_sel_help);

                    // A search listing a folder and the favourite in it: a click and a double-click
                    // on the folder show an empty page, as often each further time it is run.
                    TabControl tresc = form.asystent.PanelWyswietlania.TabControl_Haupt;
                    int odswiezenia = 0;
                    // Each hide of the content TabControl is counted as one refresh of the page.
                    tresc.VisibleChanged += (o, e) => { if (!tresc.Visible) odswiezenia++; };
                    fraza.Text = "drzwi";
                    // Runs the search again and double-clicks its first row, returning only the
                    // hides caused by that double-click, because the counter is reset just before
                    // it.
                    Func<int> ponownie = () =>
                    {
                        eksplorer.tabControl1.SelectedIndex = eksplorer.tabControl1.TabPages.IndexOfKey("Search engine");
                        Application.DoEvents();
                        ((Button)sp.Controls.Find("SearchButton", true)[0]).PerformClick();
                        sp.LB.Items[0].Focused = true;
                        sp.LB.Items[0].Selected = true;
                        Application.DoEvents();
                        odswiezenia = 0;
                        Zdarzenie(sp.LB, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
                        return odswiezenia;
                    };
                    ponownie();
                    // The first run is discarded; the next two must agree, so a count that grew
                    // with each run would fail.
                    Assert.Equal(ponownie(), ponownie());
                    // Both the folder and the favourite contain "drzwi", and the folder is listed
                    // first.
                    Assert.Equal(new[] { "Moje drzwi", "Drzwi wewnętrzne" }, sp.LB.Items.Cast<ListViewItem>().Select(i => i.Text));
                    Assert.Equal("Moje drzwi", eksplorer.last_sel_help);
                    Assert.Same(folder, ul.SelectedNode);
                    Assert.Empty(tresc.TabPages);

                    // "Usuń" deletes a favourite inside a folder, and the file keeps the deletion.
                    eksplorer.tabControl1.SelectedIndex = 0;
                    // At this point the root's second child is the Okno dachowe favourite.
                    ul.SelectedNode = ul.Nodes[0].Nodes[1];
                    Kliknij(eksplorer.ContextMenu_Ulubione, "usuńToolStripMenuItem2");
                    // Reads the favourites file afresh, so this checks the saved state rather than
                    // the tree on screen.
                    Assert.Equal("Garbelio(Moje drzwi(Drzwi wewnętrzne()))", Opis(new AP2.LoadClose().OdczytUlubionych()));

                    // A double-click on it opens its library with the node selected.
                    ul.SelectedNode = fav;
                    Zdarzenie(ul, "OnDoubleClick", EventArgs.Empty);
                    // The double-click makes the favourite's library, b, the program's open
                    // database.
                    Assert.Equal(b.Sciezka, form.asystent.PanelKontrolny.sq.Path_BazaDanych);
                    Assert.Equal("Katalog", eksplorer.tabControl1.SelectedTab.Text);
                    Assert.Equal("103", Drzewo(eksplorer).SelectedNode.Name);
                }
                finally
                {
                    Setup.Close(form);
                }
            }
        }

        [Fact]
        public void The_search_finds_a_node_by_its_name_in_the_current_language_and_its_click_shows_it()
        {
            Setup.ClearLibraries();
            Katalog k = Katalog.Przyklad("kat73");
            k.Tresc();
            // AutoCAD and the first Revit version have empty names; Revit has a second version.
            k.Sql("UPDATE kkp_string SET value = '' WHERE objid = 3301");
            k.Sql("INSERT INTO obj_drawing_platform_version VALUES (3403, 3302, 'Revit2012')");
            // Version 3402 (apiname Revit2010) is given an empty name, and the new version 3403 is
            // named "Revit 2012".
            k.Sql("INSERT INTO kkp_string VALUES (1, 3402, 'name', ''), (1, 3403, 'name', 'Revit 2012')");
            using (Dialogi dialogi = new Dialogi())
            {
            AP2.PAA_StartForm form = Setup.StartProgram("pl");
            try
            {
                Eksplorer.PanelExplorer eksplorer = form.asystent.PanelEksplorera;
                ComboBox flagi = (ComboBox)form.asystent.PanelKontrolny.Controls["combo_Flags"];
                // The following assertions expect English names, so index 1 of the flags combo is
                // taken as English.
                flagi.SelectedIndex = 1;
                Application.DoEvents();
                eksplorer.tabControl1.SelectedIndex = eksplorer.tabControl1.TabPages.IndexOfKey("Search engine");
                Application.DoEvents();
                Eksplorer.SearchPanel sp = eksplorer.searchpanel;
                TextBox fraza = (TextBox)sp.Controls.Find("SzukanaFraza", true)[0];
                Button szukaj = (Button)sp.Controls.Find("SearchButton", true)[0];

                // The Polish name finds nothing in English.
                fraza.Text = "Okno";
                szukaj.PerformClick();
                Application.DoEvents();
                Assert.Empty(sp.LB.Items);
                // The Des1 label shows the number of hits.
                Assert.Equal("Znaleziono: 0", sp.Controls.Find("Des1", true)[0].Text);

                fraza.Text = "roof";
                szukaj.PerformClick();
                Application.DoEvents();
                ListViewItem wynik = sp.LB.Items.Cast<ListViewItem>().Single();
                Assert.Equal("Roof window", wynik.Text);
                Assert.Equal("105", wynik.Name);
                // The explorer's SearchResult holds the very item shown in the list.
                Assert.Equal(new[] { wynik }, eksplorer.SearchResult.Cast<ListViewItem>());

                // A click shows the node's content; a double-click selects it in the tree.
                wynik.Focused = true;
                wynik.Selected = true;
                Application.DoEvents();
                Assert.Equal("Roof window", eksplorer.last_sel_help);
                TabControl tresc = form.asystent.PanelWyswietlania.TabControl_Haupt;
                int odswiezenia = 0;
                tresc.VisibleChanged += (o, e) => { if (!tresc.Visible) odswiezenia++; };
                Zdarzenie(sp.LB, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
                Assert.Equal(0, eksplorer.tabControl1.SelectedIndex);
                // The double-click switches to the tree tab (index 0) and selects the node there.
                Assert.Equal("105", Drzewo(eksplorer).SelectedNode.Name);

                // The same search and double-click again show the node as often each time.
                Func<int> ponownie = () =>
                {
                    eksplorer.tabControl1.SelectedIndex = eksplorer.tabControl1.TabPages.IndexOfKey("Search engine");
                    Application.DoEvents();
                    szukaj.PerformClick();
                    // Here only Selected is set, not Focused.
                    sp.LB.Items[0].Selected = true;
                    odswiezenia = 0;
                    Zdarzenie(sp.LB, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
                    return odswiezenia;
                };
                Assert.Equal(ponownie(), ponownie());

                // The platform and version lists name every row, one with an empty name by its
                // apiname; a platform keeps the nodes with its drawings, and the words are ANDed.
                eksplorer.tabControl1.SelectedIndex = eksplorer.tabControl1.TabPages.IndexOfKey("Search engine");
                Application.DoEvents();
                Wybierz(sp.CBPlatform, "Revit");
                // The first entry is skipped; Revit2010 appears under its apiname because its name
                // is empty, while 3403 appears under its name.
                Assert.Equal(new[] { "Revit2010", "Revit 2012" }, sp.CBVersion.Items.Cast<string>().Skip(1));
                fraza.Text = "doors";
                szukaj.PerformClick();
                // Node 104 (Exterior doors) also contains "doors", but its only drawing, 2016, is
                // for AutoCAD (3301), so the Revit filter leaves only 103, which has drawing 2007
                // for Revit (3302).
                Assert.Equal(new[] { "103" }, sp.LB.Items.Cast<ListViewItem>().Select(i => i.Name));
                fraza.Text = "doors interior";
                szukaj.PerformClick();
                // Both words must match: "Interior doors" has both, "Exterior doors" lacks
                // "interior".
                Assert.Equal(new[] { "103" }, sp.LB.Items.Cast<ListViewItem>().Select(i => i.Name));
            }
            finally
            {
                Setup.Close(form);
            }
            }
        }

        /// <summary>
        /// A drawing object of a node, with its thumbnail and full picture in objdata\linkid\, and
        /// its button's data as Preview.CreateImageButtons builds them.
        /// </summary>
        static Wyswietlanie.ListViewButton Rysunek(Katalog k, long linkid, string podpis)
        {
            // File type 1 and platform version 10 are the dwg and AutoCAD 2010 rows that the
            // recent-items test inserts.
            k.Sql("INSERT INTO obj_file VALUES (@p0, 'rys', 1)", linkid);
            k.Sql("INSERT INTO obj_drawing VALUES (@p0, 1, 10)", linkid);
            string katalog = Path.Combine(k.Folder, "objdata", linkid.ToString());
            Directory.CreateDirectory(katalog);
            foreach (string nazwa in new[] { "thumb.jpg", "full.jpg" })
                using (Bitmap bmp = new Bitmap(40, 30))
                    bmp.Save(Path.Combine(katalog, nazwa), ImageFormat.Jpeg);
            // The paths placed in ArrText are written with backslashes, the same form Sciezka
            // uses, while the files themselves are written via Path.Combine.
            string folder = k.Folder + "\\objdata\\" + linkid;
            Wyswietlanie.ListViewButton lvb = new Wyswietlanie.ListViewButton();
            lvb.Name = linkid.ToString();
            lvb.PiBo.Image = Image.FromFile(Path.Combine(katalog, "thumb.jpg"));
            // Slot 0 is left empty here; after a restart the test expects the platform and
            // extension there and the library path in slot 9.
            lvb.ArrText = new string[8];
            lvb.ArrText[1] = podpis;
            lvb.ArrText[2] = "Drzwi wewnętrzne";
            lvb.ArrText[3] = folder + "\\full.jpg";
            lvb.ArrText[4] = "Drzwi\\Drzwi wewnętrzne";
            lvb.ArrText[5] = folder;
            lvb.ArrText[6] = linkid.ToString();
            lvb.ArrText[7] = "103";
            return lvb;
        }

        static Wyswietlanie.LastViewButton[] Pasek(AP2.PAA_StartForm form)
        {
            // Only the strip's LastViewButtons count, and the one named "noname" is excluded.
            return form.asystent.PanelOstatnioUzywane.Controls.Find("LastUsedFlowPanel", true)[0].Controls
                .OfType<Wyswietlanie.LastViewButton>().Where(b => b.Name != "noname").ToArray();
        }

        /// <summary>Right-clicks an item and picks from the strip's menu.</summary>
        static void Menu(AP2.PAA_StartForm form, Wyswietlanie.LastViewButton lvb, string pozycja)
        {
            // A right click on the item's picture opens the strip's context menu for that item.
            Zdarzenie(lvb.PiBo, "OnClick", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
            // The menu is held in a private field of the panel, so it is read by reflection.
            ContextMenuStrip menu = (ContextMenuStrip)typeof(OstatnioUzywane.PAA_Panel_OstatnioUzywane)
                .GetField("OU_MenuStrip", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form.asystent.PanelOstatnioUzywane);
            Kliknij(menu, pozycja);
            // Closed so that an open menu does not carry over into the next step.
            menu.Close();
        }

        [Fact]
        public void Recent_drawings_are_kept_across_restarts_shown_inserted_and_deleted()
        {
            Setup.ClearLibraries();
            Microsoft.Win32.RegistryKey lastused = new MidaNo.Rejestr().GetKey("c", "LastUsed");
            // Removes every saved recent item so the strip starts empty.
            foreach (string s in lastused.GetSubKeyNames())
                lastused.DeleteSubKeyTree(s);
            Katalog k = Katalog.Przyklad("kat74");
            k.Sql("INSERT INTO obj_file_type VALUES (1, 'dwg', 'Rysunek')");
            k.Sql("INSERT INTO obj_drawing_platform VALUES (5, 'AutoCAD')");
            k.Sql("INSERT INTO obj_drawing_platform_version VALUES (10, 5, 'AutoCAD 2010')");
            Wyswietlanie.ListViewButton przod = Rysunek(k, 2000, "Widok z przodu");
            Wyswietlanie.ListViewButton bok = Rysunek(k, 2001, "Widok z boku");
            Wyswietlanie.ListViewButton gora = Rysunek(k, 2002, "Widok z góry");
            using (Dialogi dialogi = new Dialogi())
            {
                AP2.PAA_StartForm form = Setup.StartProgram("pl");
                try
                {
                    // Added as the content pane adds an inserted drawing: newest first.
                    OstatnioUzywane.PAA_Panel_OstatnioUzywane pasek = form.asystent.PanelOstatnioUzywane;
                    foreach (Wyswietlanie.ListViewButton lvb in new[] { przod, bok, gora })
                    {
                        // DB_SQL is set before each add, pointing the strip at the program's
                        // current database.
                        pasek.DB_SQL = form.asystent.PanelKontrolny.sq;
                        // The tooltip text is the node name, a newline, then the drawing's
                        // caption.
                        pasek.OstatnioUzywane_DodajDo(lvb.PiBo.Image, lvb.ArrText[2] + "\n" + lvb.ArrText[1], lvb.ArrText);
                    }
                    // Newest first: gora was added last and comes first.
                    Assert.Equal(new[] { "2002", "2001", "2000" }, Pasek(form).Select(b => b.Name));
                }
                finally
                {
                    Setup.Close(form);
                }

                form = Setup.StartProgram("pl");
                try
                {
                    Wyswietlanie.LastViewButton[] pasek = Pasek(form);
                    Assert.Equal(new[] { "2002", "2001", "2000" }, pasek.Select(b => b.Name));
                    // The last button is 2000, przod, the oldest one.
                    Wyswietlanie.LastViewButton lvb = pasek[2];
                    Assert.Equal("Drzwi wewnętrzne\nWidok z przodu", lvb.ToolTipText);
                    // These values were not in przod's ArrText, so they come from the database
                    // rows inserted above and from the library.
                    Assert.Equal(new[] { "AutoCAD|.dwg", k.Sciezka, "103" }, new[] { lvb.ArrText[0], lvb.ArrText[9], lvb.ArrText[7] });
                    Assert.NotNull(lvb.PiBo.Image);

                    // Hovering shows the large preview with the item's label and picture.
                    Zdarzenie(lvb.PiBo, "OnMouseHover", EventArgs.Empty);
                    // Single requires exactly one preview window to be open.
                    OstatnioUzywane.ToolTipLargeWindow podglad = Application.OpenForms.OfType<OstatnioUzywane.ToolTipLargeWindow>().Single();
                    Assert.Equal(lvb.ToolTipText, podglad.label1.Text);
                    Assert.NotNull(podglad.pictureBox1.Image);
                    Zdarzenie(lvb.PiBo, "OnMouseLeave", EventArgs.Empty);
                    Assert.Empty(Application.OpenForms.OfType<OstatnioUzywane.ToolTipLargeWindow>());

                    // A click inserts it again into the CAD program, which is not running here.
                    Zdarzenie(lvb.PiBo, "OnClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                    // The failed insert shows a message that Dialogi answers, and its recorded
                    // text names AutoCAD.
                    Assert.Contains(dialogi.Teksty, t => t.Contains("AutoCAD"));

                    // "Show group" selects its node in the catalogue tree.
                    Menu(form, lvb, "toolStripMenuItemShowGroup");
                    Assert.Equal("103", Drzewo(form.asystent.PanelEksplorera).SelectedNode.Name);

                    Menu(form, lvb, "toolStripMenuItemDelete");
                    // Deleting 2000 leaves the two newer items in their order.
                    Assert.Equal(new[] { "2002", "2001" }, Pasek(form).Select(b => b.Name));
                }
                finally
                {
                    Setup.Close(form);
                }

                // The deletion is kept; deleting all is kept too.
                form = Setup.StartProgram("pl");
                try
                {
                    Wyswietlanie.LastViewButton[] pasek = Pasek(form);
                    Assert.Equal(new[] { "2002", "2001" }, pasek.Select(b => b.Name));
                    // Delete-all is picked from the menu of the first remaining item.
                    Menu(form, pasek[0], "toolStripMenuItemDeleteAll");
                }
                finally
                {
                    Setup.Close(form);
                }
                form = Setup.StartProgram("pl");
                try
                {
                    Assert.Empty(Pasek(form));
                }
                finally
                {
                    Setup.Close(form);
                }
            }
        }

        [Fact]
        public void Strip_mode_shrinks_the_window_to_the_strip_and_back()
        {
            Setup.ClearLibraries();
            AP2.PAA_StartForm form = Setup.StartProgram("pl");
            try
            {
                Button blokuj = form.asystent.PanelOstatnioUzywane.BlokujOkno;
                // BlokujOkno toggles strip mode: the first click turns it on, the second turns it
                // off.
                blokuj.PerformClick();
                Application.DoEvents();
                Assert.True(form.TopMost);
                // The height is held to the strip's (a window manager applies it; Xvfb has none).
                Assert.Equal(form.MinimumSize.Height, form.MaximumSize.Height);
                Assert.True(form.MaximumSize.Height < 200);
                blokuj.PerformClick();
                Application.DoEvents();
                Assert.False(form.TopMost);
                // A MaximumSize of Size.Empty means the window's size is no longer limited.
                Assert.Equal(Size.Empty, form.MaximumSize);
            }
            finally
            {
                Setup.Close(form);
            }
        }
    }
}
