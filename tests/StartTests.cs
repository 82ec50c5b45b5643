/*
 * Checks the desktop start and the language machinery. The first test starts the program in
 * English with no library registered and reads back loaded texts, the library combo, the splash
 * panel and the background worker thread. The second builds a throwaway install folder holding two
 * language files and checks how result.ini is generated from them. The third checks that the path
 * returned for "RUN" can be written and read back.
 */
using System.IO;
using System.Text;
using System.Windows.Forms;
using MidaNo;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_joins_the_panels_loads_the_texts_and_fills_the_library_combo()
        {
            Setup.ClearLibraries();
            AP2.PAA_StartForm form = Setup.StartProgram("en");
            try
            {
                AP2.Asystent a = form.asystent;
                Assert.Equal("PAA_StartForm", form.Name);
                Assert.True(Wyswietlanie.Panel_Wyswietlanie.runningFromEXE);

                // Texts come from the language files through result.ini.
                Multilangue t = a.PanelKontrolny.tekstyopisow;
                Assert.Equal("Favourites", t.ulubione);
                Assert.Equal("Drawings", t.rysunki);
                Assert.Equal("Add to favourites", a.PanelEksplorera.TRV_Menu_Right.Items["TSMI_AddToUlubione"].Text);

                // With no library registered the combo holds the favourites entry only, and
                // the splash is closed.
                ComboBox combo = a.PanelKontrolny.DataBaseComboBox;
                Assert.Single(combo.Items);
                Assert.Equal("Favourites", combo.Items[0].ToString());
                Assert.False(a.PanelKontrolny.PanelPowitalny.Visible);
                // The worker thread started with the form is still running; Setup.Close is what
                // stops it.
                Assert.True(a.PanelKontrolny.newThread.IsAlive);
            }
            finally
            {
                Setup.Close(form);
            }
        }

        [Fact]
        public void Result_ini_takes_each_key_from_its_own_line_of_the_language_file()
        {
            string install = Setup.NewFolder();
            string lang = Path.Combine(install, "AppData", "Language");
            Directory.CreateDirectory(lang);
            // Each line is key#text; the PL.ini file supplies the keys to translate.
            File.WriteAllText(Path.Combine(lang, "PL.ini"), "Zapisz#Zapisz\r\n", Encoding.UTF8);
            // The English file has an extra key not in PL.ini and lists it first; the final
            // assertion shows that only Zapisz is kept and is matched to its own line, Save, not
            // to the preceding Zapisz jako line.
            File.WriteAllText(Path.Combine(lang, "en.csv"), "Zapisz jako#Save as\r\nZapisz#Save\r\n", Encoding.UTF8);
            Setup.SetInstallFolder(install);
            // Program language en selects en.csv as the translation source.
            new Rejestr().Program_Language = "en";

            new Language().GenerateFile();

            string result = "";
            // LANG returns, through the ref argument, the folder result.ini was written to.
            Language.GetApplicationPaths("LANG", ref result);
            Assert.Equal(new[] { "Zapisz#Save" }, File.ReadAllLines(Path.Combine(result, "result.ini")));
        }

        [Fact]
        public void The_help_file_path_can_be_written_to()
        {
            string help = "";
            Language.GetApplicationPaths("RUN", ref help);
            File.WriteAllText(help, "pomoc");
            Assert.Equal("pomoc", File.ReadAllText(help));
        }
    }
}
