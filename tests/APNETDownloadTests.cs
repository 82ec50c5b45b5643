/*
 * Tests the language handling and settings of APNET_Download. LanguageFile writes '#'-separated
 * text files into fresh folders from Setup.NewFolder. The language tests run Language over real
 * Forms controls, a menu, or a temporary install folder set with Setup.SetInstallFolder. The other
 * tests check GetApplicationPaths and values stored through Rejestr.
 */
using System.IO;
using System.Text;
using System.Windows.Forms;
using APNET_Download;
using Xunit;

namespace Tests
{
    public class APNETDownloadTests
    {
        /// <summary>
        /// Writes the text as UTF-8 and returns the full path, so the path can go straight to the
        /// Language methods as the language file.
        /// </summary>
        static string LanguageFile(string folder, string name, string text)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, text, Encoding.UTF8);
            return path;
        }

        [Fact]
        public void Language_translates_controls_and_menu_both_ways()
        {
            // Each line after the PL#EN header pairs a Polish text with its English one; the
            // assertions expect the quoted pair 'Zapisz'#'Save' to translate the unquoted button
            // text Zapisz.
            string file = LanguageFile(Setup.NewFolder(), "EN.csv",
                "PL#EN\r\nPlik#File\r\n'Zapisz'#'Save'\r\nOpis#Description\r\nUsuń#Delete\r\n");
            using (Form f = new Form())
            {
                Label label = new Label { Text = "Plik" };
                Button button = new Button { Text = "Zapisz" };
                TabControl tabs = new TabControl();
                TabPage page = new TabPage("Opis");
                tabs.TabPages.Add(page);
                // Nieznany has no line in the file, so the group box must keep its text (asserted
                // below).
                GroupBox group = new GroupBox { Text = "Nieznany" };
                f.Controls.AddRange(new Control[] { label, button, tabs, group });
                ContextMenuStrip menu = new ContextMenuStrip();
                menu.Items.Add("Usuń");

                Language lang = new Language();
                // With true the texts found in the first column become the second; the same file
                // with false, further on, turns them back.
                lang.Language_ZaladujKontrolki(file, f.Controls, true);
                lang.Language_ZaladujMenu(file, menu, true);
                Assert.Equal("File", label.Text);
                Assert.Equal("Save", button.Text);
                Assert.Equal("Description", page.Text);
                Assert.Equal("Nieznany", group.Text);
                Assert.Equal("Delete", menu.Items[0].Text);

                // Only the texts translated above are checked on the way back, so the file serves
                // both directions.
                lang.Language_ZaladujKontrolki(file, f.Controls, false);
                lang.Language_ZaladujMenu(file, menu, false);
                Assert.Equal("Plik", label.Text);
                Assert.Equal("Opis", page.Text);
                Assert.Equal("Usuń", menu.Items[0].Text);
            }
        }

        [Fact]
        public void GenerateFile_builds_result_ini_from_PL_ini_and_the_program_language()
        {
            string install = Setup.NewFolder();
            string lang = Path.Combine(install, "AppData", "Language");
            Directory.CreateDirectory(lang);
            // As the expected lines show, the first field of each PL.ini line is the key; it is
            // followed by '#' and its translation, or NotFound, in the same order.
            LanguageFile(lang, "PL.ini", "PL#EN\r\nPlik#Plik\r\nZapisz#Zapisz\r\nA#B#C\r\n");
            // A longer key listed first ("Zapisz jako") is not taken for the shorter one.
            LanguageFile(lang, "en.csv", "Zapisz jako#Save as\r\nZapisz#Save\r\nPlik#File\r\nA#B\r\n");
            // The language setting "en" matches the file en.csv in the same folder, and the
            // install folder has to be set first, before GenerateFile runs.
            Setup.SetInstallFolder(install);
            new Rejestr().Program_Language = "en";

            new Language().GenerateFile();

            string result = "";
            // The kind "LANG" gives the folder that GenerateFile writes result.ini into.
            Language.GetApplicationPaths("LANG", ref result);
            string[] lines = File.ReadAllLines(Path.Combine(result, "result.ini"));
            Assert.Equal(new[] { "PL#NotFound", "Plik#File", "Zapisz#Save", "A#NotFound" }, lines);
        }

        [Fact]
        public void GetApplicationPaths_gives_the_help_file_a_path_it_can_be_written_to()
        {
            string help = "";
            // Writing and reading back the returned path shows the help file's location can be
            // written to.
            Language.GetApplicationPaths("RUN", ref help);
            File.WriteAllText(help, "pomoc");
            Assert.Equal("pomoc", File.ReadAllText(help));
        }

        [Fact]
        public void Rejestr_stores_and_reads_settings()
        {
            Rejestr r = new Rejestr();
            // Put back at the end: a program's update check of an earlier test may still read it.
            string language = r.Program_Language;
            r.Program_Language = "de";
            r.FastView = true;
            Assert.Equal("de", new Rejestr().Program_Language);
            Assert.True(new Rejestr().FastView);
            // A value that is not stored reads as null.
            Assert.Null(r.GetTest("ProgramConfig", "NoSuchValue"));

            // Setting false as well shows that a fresh Rejestr reads the stored value rather than
            // keeping true.
            r.FastView = false;
            Assert.False(new Rejestr().FastView);
            r.Program_Language = language;
        }
    }
}
