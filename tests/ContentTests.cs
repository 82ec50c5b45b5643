/*
 * Each test builds the sample catalogue, starts the program in Polish and selects a node in its
 * catalogue tree. It then checks the tabs the content pane builds for that node's objects, and
 * what some of them do when used. The static helpers find tabs and controls by walking control
 * trees. Reflection reaches members the UI code keeps non-public: a field of the scripting object,
 * CreateTableHTML, and the protected OnClick and OnMouseDown. Every test closes its form in a
 * finally block, so a failed assertion still releases the program before the next test opens it.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Wyswietlanie;
using Xunit;

namespace Tests
{
    /// <summary>The content pane's tabs for a node of a small catalogue with one object of each kind.</summary>
    public class ContentTests
    {
        /// <summary>
        /// The libraries are cleared before the "tresc" sample catalogue is built and its content
        /// written with Tresc, and only then is the program started. The start therefore reads this
        /// catalogue and nothing left by an earlier test.
        /// </summary>
        internal static AP2.PAA_StartForm Otworz(out Katalog k)
        {
            Setup.ClearLibraries();
            k = Katalog.Przyklad("tresc");
            k.Tresc();
            return Setup.StartProgram("pl");
        }

        /// <summary>Selects the node in the catalogue tree as a user does.</summary>
        internal static TabControl Wybierz(AP2.PAA_StartForm form, string nodeid)
        {
            // Delegates to the overload that works on the form's assistant.
            return Wybierz(form.asystent, nodeid);
        }

        internal static TabControl Wybierz(AP2.Asystent asystent, string nodeid)
        {
            // Assumes the tree is the first control of the explorer's first tab; the cast throws
            // if another control sits there.
            TreeView tv = (TreeView)asystent.PanelEksplorera.tabControl1.TabPages[0].Controls[0];
            // Find with searchAllChildren true matches nodes by their Name key at any depth.
            // Indexing [0] throws when no node has that id.
            tv.SelectedNode = tv.Nodes.Find(nodeid, true)[0];
            // DoEvents lets the messages queued by the selection run, so the content pane has
            // rebuilt its tabs before it is returned.
            Application.DoEvents();
            return asystent.PanelWyswietlania.TabControl_Haupt;
        }

        internal static TabPage Zakladka(TabControl tc, string tekst)
        {
            // Tab texts are compared trimmed, so a title with padding still matches. First throws
            // when no tab has that text.
            return tc.TabPages.Cast<TabPage>().First(t => t.Text.Trim() == tekst);
        }

        /// <summary>
        /// Depth-first, pre-order search over Controls, returning the first control of type T. The
        /// starting control itself is never tested, and the result is null when nothing matches.
        /// </summary>
        internal static T Kontrolka<T>(Control c) where T : Control
        {
            foreach (Control d in c.Controls)
            {
                if (d is T) return (T)d;
                T w = Kontrolka<T>(d);
                if (w != null) return w;
            }
            return null;
        }

        internal static ListViewButton[] Przyciski(TabPage strona)
        {
            // Every control in the list's flow panel is expected to be a ListViewButton; Cast
            // throws on any other control. If the page holds no Picture_Lista, the lookup gives
            // null and the call fails.
            return Kontrolka<Picture_Lista>(strona).flowLayoutPanel1.Controls.Cast<ListViewButton>().ToArray();
        }

        [Fact]
        public void A_node_shows_one_tab_per_kind_of_its_objects_and_the_text_tabs_hold_the_catalogue_data()
        {
            Katalog k;
            AP2.PAA_StartForm form = Otworz(out k);
            try
            {
                TabControl tc = Wybierz(form, "103");
                Assert.Equal("Zdjęcia", tc.TabPages[0].Text);
                // The tab titles are sorted before comparing, so their order does not matter.
                // "Opisy" and "Wzory ułożeń" each appear twice.
                Assert.Equal(new[] { "Detale", "Kalkulacje", "Kontakt", "Opisy", "Opisy", "Parametry", "Pliki", "Rysunki", "Wzory ułożeń", "Wzory ułożeń", "Zdjęcia" },
                    tc.TabPages.Cast<TabPage>().Select(t => t.Text).OrderBy(t => t).ToArray());
                Assert.Contains(tc.TabPages.Cast<TabPage>(), t => Kontrolka<RichTextBox>(t) != null && Kontrolka<RichTextBox>(t).Text == "Drzwi z drewna dębowego.");
                Assert.Contains(tc.TabPages.Cast<TabPage>(), t => t.Text == "Opisy" && Kontrolka<WebBrowser>(t) != null);
                Assert.NotNull(Kontrolka<WebBrowser>(Zakladka(tc, "Parametry")));

                // Technical data: each value with its parameter's and unit's names.
                MidaNo.SQL sq = form.asystent.PanelKontrolny.sq;
                System.Data.DataTable td = new System.Data.DataTable();
                string id = "2003";
                // The id and the table are passed by ref, and the table comes back filled. Row 0
                // holds the parameter name, its unit and the value.
                sq.DaneTechniczne_LINK_Dana_Wartosc_Jednostka(ref id, ref td);
                Assert.Equal(new object[] { "Szerokość", "mm", "900" }, td.Rows[0].ItemArray);
                // An image group with its own name.
                System.Data.DataTable grupa = new System.Data.DataTable();
                id = "2012";
                sq.ListaObiektow(ref id, ref grupa);
                Assert.Equal("Galeria", grupa.Rows[0][1]);

                // The contact page is written to helper.htm with the producer's data.
                string temp = "";
                // The temp path is filled through the ref argument and the file name is appended
                // directly. The test therefore relies on that path ending in a separator.
                MidaNo.Language.GetApplicationPaths("Temp", ref temp);
                // The page is HTML-decoded before the checks, so text written as entities compares
                // as plain characters.
                string kontakt = System.Net.WebUtility.HtmlDecode(File.ReadAllText(temp + "helper.htm"));
                Assert.Contains("ul. Leśna 5", kontakt);
                Assert.Contains("biuro@producent.example", kontakt);
                // A contact person with no occupation keeps the email and phone after the name.
                Assert.Contains("<strong>Jan Kowalski</strong>,  <a href=\"mailto:jan@producent.example\">jan@producent.example</a> tel: 12 345 67 89", kontakt);
            }
            finally
            {
                // Runs whether or not the assertions passed.
                Setup.Close(form);
            }
        }

        [Fact]
        public void The_calculation_evaluates_its_formulas_from_the_parameters()
        {
            Katalog k;
            AP2.PAA_StartForm form = Otworz(out k);
            try
            {
                TabPage kalkulacja = Zakladka(Wybierz(form, "103"), "Kalkulacje");
                WebBrowser wb = Kontrolka<WebBrowser>(kalkulacja);
                Wyswietlanie_Typy.WebBrowserObjectForScripting obiekt = (Wyswietlanie_Typy.WebBrowserObjectForScripting)wb.ObjectForScripting;

                // The page built for the tab holds the parameters, their range and the button.
                string strona = (string)Pole(((IList)Pole(obiekt, "lista_kalkulacji_html"))[0], "DocumentText");
                Assert.Contains("<h3><span>Pole powierzchni</span> </h3>", strona);
                Assert.Contains("<td>Długość</td><td><input type=\"text\" name=\"v_A\" value=\"2,5\" />(1-10) m</td>", strona);
                Assert.Contains("<td>Szerokość</td><td>4 </td>", strona);
                Assert.Contains("window.external.CalculateAction('2004')\">Oblicz</button>", strona);

                // The page's button (window.external.CalculateAction). The browser here has no
                // document to read the inputs from, which the code reports per input.
                using (Dialogi dialogi = new Dialogi())
                {
                    obiekt.CalculateAction("2004");
                    Application.DoEvents();
                    // Exactly one dialog text is expected to have been collected while the Dialogi
                    // scope was open.
                    Assert.Single(dialogi.Teksty);
                }
                // lista_FormelVal holds one FormelVal per formula, and its computed values are
                // read in list order.
                double[] wyniki = ((IList)Pole(obiekt, "lista_FormelVal")).Cast<Wyswietlanie_Typy.WebBrowserObjectForScripting.FormelVal>().Select(f => f.var_calculated).ToArray();
                // P = A*B = 2,5*4; Q = Round(P/3) through the roundit function the code adds.
                Assert.Equal(new[] { 10.0, 3.0 }, wyniki.Take(2));
                // A2 = A*2; R = A*A2 (#A leaves #A2 whole); S = B-A*2 keeps its sign; T = A*10^20.
                Assert.Equal(new[] { 5.0, 12.5, -1.0, 2.5E+20 }, wyniki.Skip(2).Take(4));
                // The result tables (one's title has a '#' of its own, a colour) go below the
                // parameters. The browser here keeps no document to read them from, so a table is
                // built as CalculateAction builds it: a value that starts with a variable.
                Assert.Contains("<td>Paczki</td><td>3 szt.</td>", Tabela(obiekt, form.asystent.PanelKontrolny.sq, "2702"));
            }
            finally
            {
                Setup.Close(form);
            }
        }

        static object Pole(object o, string nazwa)
        {
            // Finds an instance field whether it is public or not. GetField gives null for an
            // unknown name, so GetValue then throws NullReferenceException.
            return o.GetType().GetField(nazwa, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        static string Tabela(object obiekt, MidaNo.SQL sq, string szablon)
        {
            System.Data.DataTable zestaw = new System.Data.DataTable();
            // Fills the template's set, then passes the set and the template id, both as ref
            // arguments, to the private CreateTableHTML in that order.
            sq.Get_CalcsTemplateSet(ref szablon, ref zestaw);
            return (string)obiekt.GetType().GetMethod("CreateTableHTML", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(obiekt, new object[] { zestaw, szablon });
        }

        [Fact]
        public void A_file_item_opens_a_copy_named_by_its_type()
        {
            Katalog k;
            AP2.PAA_StartForm form = Otworz(out k);
            try
            {
                ListView lista = Kontrolka<ListView>(Zakladka(Wybierz(form, "103"), "Pliki"));
                Assert.Equal("Instrukcja montażu", lista.Items[0].Text);
                string temp = "";
                MidaNo.Language.GetApplicationPaths("Temp", ref temp);
                // File.Delete does nothing when the file is missing. Deleting first makes sure the
                // read below sees a copy written by this click.
                File.Delete(temp + "2005.pdf");
                TabControl tc = form.asystent.PanelWyswietlania.TabControl_Haupt;
                // The Pliki tab is made current, and its messages pumped, before the item is
                // clicked.
                tc.SelectedTab = Zakladka(tc, "Pliki");
                Application.DoEvents();
                lista.Items[0].Selected = true;
                // OnClick is protected, so it is invoked through reflection. This raises the
                // list's Click event as a user's click on the selected item would.
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lista, new object[] { EventArgs.Empty });
                Assert.Equal("%PDF guide", File.ReadAllText(temp + "2005.pdf"));
            }
            finally
            {
                Setup.Close(form);
            }
        }

        [Fact]
        public void Drawings_details_and_patterns_show_thumbnails_per_platform_with_a_preview()
        {
            Katalog k;
            AP2.PAA_StartForm form = Otworz(out k);
            try
            {
                TabControl tc = Wybierz(form, "103");
                Panel_Wyswietlanie panel = form.asystent.PanelWyswietlania;

                // Each drawing tab nests its own TabControl with one page per platform. The
                // platform names are sorted before comparing.
                TabControl platformy = Kontrolka<TabControl>(Zakladka(tc, "Rysunki"));
                Assert.Equal(new[] { "AutoCAD", "Revit" }, platformy.TabPages.Cast<TabPage>().Select(t => t.Text.Trim()).OrderBy(t => t).ToArray());
                ListViewButton przycisk = Przyciski(Zakladka(platformy, "AutoCAD")).Single();
                Assert.Equal("Drzwi 80", przycisk.TeBo.Text);
                Assert.Equal("2006", przycisk.Name);
                // ArrText[5] holds the object's data folder inside the catalogue folder.
                Assert.Equal(k.Folder + "\\objdata\\2006", przycisk.ArrText[5]);

                // Hovering a thumbnail previews it with the product's name.
                panel.PICTURE_FULL_VIEW.tsb_MouseMove(przycisk, null);
                Assert.Equal("Drzwi wewnętrzne - Drzwi 80", panel.picPreview1.label1.Text);
                Assert.Equal(400, panel.picPreview1.pictureBox1.Image.Width);
                // An item folder with a thumbnail and no full image previews the thumbnail.
                panel.PICTURE_FULL_VIEW.PictureFullView(Path.GetDirectoryName(k.Obraz(2099, "thumb", 80, 60)), "Miniatura");
                Assert.Equal(80, panel.picPreview1.pictureBox1.Image.Width);

                // Choosing a platform's tab previews its first drawing.
                tc.SelectedTab = Zakladka(tc, "Rysunki");
                Application.DoEvents();
                platformy.SelectedTab = Zakladka(platformy, "Revit");
                Assert.Equal("Drzwi wewnętrzne - Drzwi 80 Revit", panel.picPreview1.label1.Text);

                Assert.Equal(new[] { "Detal progu", "Detal ZIP" }, Przyciski(Zakladka(Kontrolka<TabControl>(Zakladka(tc, "Detale")), "AutoCAD")).Select(p => p.TeBo.Text).ToArray());
                TabPage[] wzory = tc.TabPages.Cast<TabPage>().Where(t => t.Text == "Wzory ułożeń").ToArray();
                Assert.Contains(wzory, w => Kontrolka<Picture_Lista>(w) != null && Przyciski(w).Single().TeBo.Text == "Wzór drzwi");
                // A laying pattern: its drawings per platform and its description.
                TabPage jodelka = wzory.Select(w => Kontrolka<TabControl>(w)).Where(t => t.TabPages.ContainsKey("2010")).Single().TabPages["2010"];
                Assert.Equal("Jodełka", jodelka.Text);
                TabControl wnetrze = Kontrolka<TabControl>(jodelka);
                Assert.Equal("Jodełka rysunek", Przyciski(Zakladka(wnetrze, "AutoCAD")).Single().TeBo.Text);
                Assert.Equal("Układ w jodełkę", Kontrolka<Label>(Zakladka(wnetrze, "Opisy")).Text);
            }
            finally
            {
                Setup.Close(form);
            }
        }

        [Fact]
        public void A_photo_opens_the_zoom_window_which_fits_and_zooms()
        {
            Katalog k;
            AP2.PAA_StartForm form = Otworz(out k);
            try
            {
                // Page 0 is Zdjęcia, the first tab the first test checks.
                TabPage zdjecia = Wybierz(form, "103").TabPages[0];
                ListViewButton zdjecie = Przyciski(zdjecia).Single();
                Assert.Equal("Zdjęcie 1", zdjecie.TeBo.Text);
                System.Drawing.Size dopasowane = System.Drawing.Size.Empty, powiekszone = System.Drawing.Size.Empty, panelu = System.Drawing.Size.Empty;
                string tytul = null;
                System.Drawing.Image dopasowany = null;
                using (Dialogi dialogi = new Dialogi())
                {
                    // The callback runs on the preview window once it opens. Fit is clicked first
                    // so the fitted size, the fitted image and the panel size are captured before
                    // the 1:1 click replaces the image.
                    dialogi.Wypelnij = okno =>
                    {
                        PictureBox obraz = ((MidaNo.PreviewWindowForm)okno).pictureBox1;
                        tytul = okno.Text;
                        ((Button)okno.Controls.Find("FullWindow", true)[0]).PerformClick();
                        dopasowane = obraz.Image.Size;
                        dopasowany = obraz.Image;
                        panelu = obraz.Parent.ClientSize;
                        ((Button)okno.Controls.Find("OryginalSize", true)[0]).PerformClick();
                        powiekszone = obraz.Image.Size;
                    };
                    // A right click on a photo (it has no file to insert) opens the zoom window.
                    typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(zdjecie.PiBo, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0) });
                }
                Assert.Equal("Drzwi wewnętrzne", tytul);
                // Fit: the 1200x900 image's longer side fills the panel's shorter side.
                int krotszy = Math.Min(panelu.Width, panelu.Height);
                Assert.Equal(new System.Drawing.Size(krotszy, krotszy * 900 / 1200), dopasowane);
                // 1:1 on an image over 1000 px: the slider's zoom (1.5 of the panel).
                Assert.True(powiekszone.Width > dopasowane.Width && powiekszone.Height > panelu.Height);
                // The fitted picture the zoom replaced is released.
                Assert.Throws<ArgumentException>(() => dopasowany.Width);
            }
            finally
            {
                Setup.Close(form);
            }
        }

        [Fact]
        public void A_top_level_node_shows_the_company_tab()
        {
            Katalog k;
            AP2.PAA_StartForm form = Otworz(out k);
            try
            {
                // Node 101 is a top-level node; its company tab is found by its text.
                TabPage firma = Zakladka(Wybierz(form, "101"), "O firmie");
                // The tab's Name is compared exactly as written, trailing slash included.
                Assert.Equal("OFirmiE/", firma.Name);
                Assert.NotNull(Kontrolka<WebBrowser>(firma));
            }
            finally
            {
                Setup.Close(form);
            }
        }
    }
}
