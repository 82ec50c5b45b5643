/*
 * Exercises registered libraries end to end. Each test clears the registered libraries, creates
 * sample catalogues with Katalog.Przyklad and starts the desktop form through Setup.StartProgram,
 * then reads the control panel, explorer tree and display panel directly. The first test checks
 * the library combo, the tree built from the catalogue, a language switch and where that switch is
 * stored. The second deletes a registered catalogue's file and checks the error dialog and the
 * placeholder page. Every form is closed in a finally block so the next start begins clean.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class LibraryTests
    {
        /// <summary>
        /// Flattens the first two levels of a tree into strings of the form parent(child,child),
        /// for example a root Okna with one child Okno dachowe gives "Okna(Okno dachowe)"; deeper
        /// levels are ignored.
        /// </summary>
        static string[] Drzewo(TreeView tv)
        {
            return tv.Nodes.Cast<TreeNode>()
                .Select(n => n.Text + "(" + string.Join(",", n.Nodes.Cast<TreeNode>().Select(c => c.Text)) + ")")
                .ToArray();
        }

        [Fact]
        public void A_registered_library_opens_with_its_tree_and_switches_content_language()
        {
            // Clearing first leaves only this test's catalogue registered, so its index 0 and the
            // item list are predictable.
            Setup.ClearLibraries();
            Katalog k = Katalog.Przyklad("kat1");
            k.Tresc();
            AP2.PAA_StartForm form = Setup.StartProgram("pl");
            try
            {
                PanelControl.PAA_Panel_Control panel = form.asystent.PanelKontrolny;
                Eksplorer.PanelExplorer eksplorer = form.asystent.PanelEksplorera;
                // The only library is chosen at start; favourites come last.
                Assert.Equal(new[] { "Katalog kat1", "Ulubione" }, panel.DataBaseComboBox.Items.Cast<object>().Select(i => i.ToString()));
                Assert.Equal(0, panel.DataBaseComboBox.SelectedIndex);
                // The panel's SQL helper points at the catalogue file, which shows the library was
                // opened and not only listed.
                Assert.Equal(k.Sciezka, panel.sq.Path_BazaDanych);

                TabPage katalog = eksplorer.tabControl1.TabPages[0];
                Assert.Equal("Katalog", katalog.Text);
                Assert.Equal("Producent", katalog.Name);
                TreeView tv = (TreeView)katalog.Controls[0];
                Assert.Equal(new[] { "Drzwi(Drzwi wewnętrzne,Drzwi zewnętrzne)", "Okna(Okno dachowe)" }, Drzewo(tv));
                // Node names carry identifiers rather than captions, so content lookups work
                // whatever the language.
                Assert.Equal("105", tv.Nodes[1].Nodes[0].Name);

                // The flag combo lists the library's languages; choosing English reloads the tree.
                ComboBox flagi = (ComboBox)panel.Controls["combo_Flags"];
                Assert.Equal(new[] { "Polski", "English" }, flagi.Items.Cast<object>().Select(i => i.ToString()));
                flagi.SelectedIndex = 1;
                // Lets the reload triggered by the selection change run before the tree is read
                // again.
                Application.DoEvents();
                // The tree is fetched from the tab again instead of reusing tv, so the assertion
                // reads whatever control the reload left there.
                tv = (TreeView)eksplorer.tabControl1.TabPages[0].Controls[0];
                Assert.Equal(new[] { "Doors(Interior doors,Exterior doors)", "Windows(Roof window)" }, Drzewo(tv));
                Assert.Equal("en", panel.sq.ActualLang);
                // The chosen language is also written under the library's own registry key.
                Assert.Equal("en", new MidaNo.Rejestr().GetKey("c", "DataBase\\kat1").GetValue("Language"));

                // A laying pattern's drawing is captioned in the content language too.
                TabPage wzor = ContentTests.Wybierz(form, "103").TabPages.Cast<TabPage>()
                    .Select(t => ContentTests.Kontrolka<TabControl>(t)).Single(t => t != null && t.TabPages.ContainsKey("2010")).TabPages["2010"];
                Wyswietlanie.ListViewButton rysunek = ContentTests.Przyciski(ContentTests.Zakladka(ContentTests.Kontrolka<TabControl>(wzor), "AutoCAD")).Single();
                // Calling the mouse-move handler directly with a null event argument stands in for
                // hovering over the drawing button.
                form.asystent.PanelWyswietlania.PICTURE_FULL_VIEW.tsb_MouseMove(rysunek, null);
                Assert.Equal("Interior doors - Herringbone - Herringbone drawing", form.asystent.PanelWyswietlania.picPreview1.label1.Text);
            }
            finally
            {
                Setup.Close(form);
            }
        }

        [Fact]
        public void A_library_whose_file_is_gone_takes_the_no_database_page()
        {
            Setup.ClearLibraries();
            Katalog a = Katalog.Przyklad("kat2");
            Katalog b = Katalog.Przyklad("kat3");
            AP2.PAA_StartForm form = Setup.StartProgram("pl");
            try
            {
                PanelControl.PAA_Panel_Control panel = form.asystent.PanelKontrolny;
                // Deleted after the start, so the library is still registered and listed at index
                // 1 but its file cannot be opened.
                File.Delete(b.Sciezka);
                using (Dialogi dialogi = new Dialogi())
                {
                    panel.DataBaseComboBox.SelectedIndex = 1;
                    Application.DoEvents();
                    // Dialogi collects the texts of the dialogs shown while it lives, so the error
                    // naming the missing library is asserted instead of blocking the test.
                    Assert.Contains(dialogi.Teksty, t => t.Contains("Katalog kat3"));
                }
                TabPage brak = form.asystent.PanelEksplorera.tabControl1.TabPages[0];
                Assert.Equal("Brak danych", brak.Text);
                Assert.Equal("Brak biblioteki : Katalog kat3", ((TreeView)brak.Controls[0]).Nodes[0].Text);
            }
            finally
            {
                Setup.Close(form);
            }
        }
    }
}
