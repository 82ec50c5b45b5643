/*
 * Drives synchronisation of the user library against an in-process web service. Usluga starts
 * WebService.Serwer on a free loopback port over a folder of text files, stores its address and
 * the account in the registry, and removes them again on Dispose. The tests reset the user library
 * with BibliotekaUzytkownika, describe objects with Obiekt and Zapisz, start the program, click
 * Sync while Dialogi collects message texts, and then query the password-protected SQLite file
 * directly with Wiersze. Other tests cover the setup wizard, a refused login, the unread-mail
 * balloon, and writing and reading the last sync date.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The web-service stand-in (stubs/WebService) started in this process on a free port, over a
    /// data folder the test writes; the program is pointed at it and logged in with the account.
    /// </summary>
    class Usluga : IDisposable
    {
        /// <summary>
        /// The account the server accepts; the constructor stores this login with whatever password
        /// it is given.
        /// </summary>
        public const string Login = "jan";
        public const string Haslo = "tajne";
        /// <summary>
        /// A fresh temporary folder per instance, so each test's service data starts empty.
        /// </summary>
        public readonly string Dane = Setup.NewFolder();
        readonly WebService.Serwer serwer;

        public Usluga(string hasloZapisane)
        {
            // Binding to port 0 lets the OS pick a free port; the listener is stopped right after
            // reading it so the server can bind the same port.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            serwer = new WebService.Serwer(new Dictionary<string, string> {
                { "port", port.ToString() }, { "data", Dane }, { "login", Login }, { "password", Haslo } });
            serwer.Start();
            MidaNo.Rejestr r = new MidaNo.Rejestr();
            // The program finds the service through this ProgramConfig value, which Dispose
            // deletes.
            r.GetKey("c", "ProgramConfig").SetValue("ServiceAddress", serwer.Adres);
            string login = Login;
            // Stores hasloZapisane as the saved password, so passing Haslo gives a working login
            // and any other value makes the server refuse it; both parameters are ref, hence the
            // local copy of Login.
            r.SetLoginPassRejestr(ref hasloZapisane, ref login, true);
            // Dictionaries the server hands out, as semicolon-separated fields; the two jezyk
            // entries are what the first sync copies into kkp_lang as pl and en.
            Zapisz("slowniki.txt", "jezyk=1;Polski;pl;1", "jezyk=2;English;en;2", "typ=1;ROOT;0;", "typ=2;FOLDER;0;",
                "typ=40;FILE;1;", "typ=12;DRAWING;1;", "typpliku=5;pdf;0;1:Dokument PDF", "typpliku=6;png;0;1:Obraz",
                "typrysunku=3;plan;1:Rzut;2:Plan", "platforma=7;AutoCAD;1:AutoCAD", "wersja=8;7;2018");
        }

        /// <summary>
        /// Creates missing subfolders first, so a nested path such as obiekty/2003/instrukcja.pdf
        /// works on its first write; an existing file is overwritten.
        /// </summary>
        public void Zapisz(string plik, params string[] linie)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(Dane, plik)));
            File.WriteAllLines(Path.Combine(Dane, plik), linie);
        }

        /// <summary>
        /// An object's description lives in obiekty/&lt;objid&gt;/obiekt.txt; calling this again
        /// for the same objid replaces it, which is how the tests make changes and deletions.
        /// </summary>
        public void Obiekt(int objid, params string[] linie)
        {
            Zapisz("obiekty/" + objid + "/obiekt.txt", linie);
        }

        public void Dispose()
        {
            // Stops the server and removes its address and the stored credentials so later tests
            // start with no account.
            serwer.Stop();
            Microsoft.Win32.RegistryKey k = new MidaNo.Rejestr().GetKey("c", "ProgramConfig");
            k.DeleteValue("ServiceAddress", false);
            k.DeleteValue("Synch_Pass", false);
            k.DeleteValue("Synch_Log", false);
        }
    }

    public class SyncTests
    {
        /// <summary>
        /// The date layout the service files use, for example 2020-05-01 10:00:00, independent of
        /// the current culture.
        /// </summary>
        static string Data(DateTime d)
        {
            return d.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>The shipped empty user library, registered afresh as the program's start does.</summary>
        static string BibliotekaUzytkownika()
        {
            // Removes registered libraries plus the user library's objdata.dat and objdata folder,
            // so UstawBibliotekeUzytkownika registers it again from scratch.
            Setup.ClearLibraries();
            string app = "";
            // The returned folder is concatenated with file names directly, so the checks below
            // rely on it ending in a separator.
            MidaNo.Language.GetApplicationPaths("APP", ref app);
            if (File.Exists(app + "objdata.dat"))
                File.Delete(app + "objdata.dat");
            if (Directory.Exists(app + "objdata"))
                Directory.Delete(app + "objdata", true);
            Setup.SetInstallFolder(Setup.InstallFolder);
            AP2.Program.UstawBibliotekeUzytkownika();
            string sciezka = "";
            // The registered sync library path comes back through the ref argument and is what
            // Wiersze later opens.
            new MidaNo.Rejestr().GetSyncPath(ref sciezka);
            return sciezka;
        }

        /// <summary>
        /// Returns each row as its fields joined by |, for example objid 2003's name row becomes
        /// 1|2003|name|Instrukcja; the password comes from the program's own SQL helper because the
        /// file cannot be opened without it.
        /// </summary>
        static List<string> Wiersze(string sciezka, string sql)
        {
            List<string> w = new List<string>();
            using (SQLiteConnection c = new SQLiteConnection("Data Source=" + sciezka + ";Version=3"))
            {
                c.SetPassword(new MidaNo.SQL().GetHaslo(sciezka));
                c.Open();
                using (SQLiteCommand cmd = new SQLiteCommand(sql, c))
                using (SQLiteDataReader r = cmd.ExecuteReader())
                    while (r.Read())
                        w.Add(string.Join("|", Enumerable.Range(0, r.FieldCount).Select(i => Convert.ToString(r[i]))));
            }
            return w;
        }

        /// <summary>
        /// Same parent(child,...) flattening as in the library tests, read from the explorer's
        /// first tab.
        /// </summary>
        static string[] Drzewo(PanelControl.PAA_Panel_Control panel, Eksplorer.PanelExplorer eksplorer)
        {
            TreeView tv = (TreeView)eksplorer.tabControl1.TabPages[0].Controls[0];
            return tv.Nodes.Cast<TreeNode>()
                .Select(n => n.Text + "(" + string.Join(",", n.Nodes.Cast<TreeNode>().Select(c => c.Text)) + ")").ToArray();
        }

        /// <summary>
        /// Clicks Sync and returns every dialog text shown meanwhile; DoEvents lets the click's
        /// work finish before Dialogi is disposed.
        /// </summary>
        static List<string> Synchronizuj(PanelControl.PAA_Panel_Control panel)
        {
            using (Dialogi dialogi = new Dialogi())
            {
                ((Button)panel.Controls["SyncButton"]).PerformClick();
                Application.DoEvents();
                return dialogi.Teksty;
            }
        }

        [Fact]
        public void Sync_fills_the_empty_user_library_then_applies_a_change_and_a_deletion()
        {
            string sciezka = BibliotekaUzytkownika();
            // The objdata folder sits next to the library file: everything before the last
            // backslash, then /objdata/.
            string objdata = sciezka.Substring(0, sciezka.LastIndexOf('\\')) + "/objdata/";
            // The library starts with no strings, so every row checked later comes from the sync.
            Assert.Empty(Wiersze(sciezka, "SELECT * FROM kkp_string"));
            using (Usluga u = new Usluga(Usluga.Haslo))
            {
                string dawno = "2020-05-01 10:00:00";
                // Root 2000 names the library in both languages; 2001 and 2002 become its folders,
                // 2003 to 2005 are linked into them.
                u.Obiekt(2000, "typ=1", "korzen=1", "utworzony=" + dawno, "zmieniony=" + dawno, "wezel=201;200;0",
                    "napis=1;name;Moja biblioteka", "napis=2;name;My library");
                u.Obiekt(2001, "typ=2", "zmieniony=" + dawno, "wezel=202;201;1", "napis=1;name;Dokumenty");
                u.Obiekt(2002, "typ=2", "zmieniony=" + dawno, "wezel=203;201;2", "napis=1;name;Rysunki");
                // link=2001;1 places 2003 under 2001 at position 1, matching the obj_obj_link row
                // 2001|2003|1 asserted later.
                u.Obiekt(2003, "typ=40", "zmieniony=" + dawno, "link=2001;1", "napis=1;name;Instrukcja", "rysunek=3;8;5;instrukcja.pdf");
                // The empty desc string is still stored as a row, as 1|2004|desc| with empty text.
                u.Obiekt(2004, "typ=12", "zmieniony=" + dawno, "link=2002;1", "napis=1;name;Rzut", "napis=1;desc;", "rysunek=3;8;6;rzut.png;rzut.png;rzut_m.png");
                u.Obiekt(2005, "typ=40", "zmieniony=" + dawno, "link=2001;2", "napis=1;name;Cennik", "rysunek=3;8;5;cennik.pdf");
                u.Zapisz("obiekty/2003/instrukcja.pdf", "PDF instrukcja");
                u.Zapisz("obiekty/2004/rzut.png", "PNG rzut");
                u.Zapisz("obiekty/2004/rzut_m.png", "PNG miniatura");
                u.Zapisz("obiekty/2005/cennik.pdf", "PDF cennik");

                AP2.PAA_StartForm form = Setup.StartProgram("pl");
                try
                {
                    PanelControl.PAA_Panel_Control panel = form.asystent.PanelKontrolny;
                    Eksplorer.PanelExplorer eksplorer = form.asystent.PanelEksplorera;
                    Assert.Equal(new[] { "Biblioteki użytkowników w serwisie www.archispace.pl", "Ulubione" },
                        panel.DataBaseComboBox.Items.Cast<object>().Select(i => i.ToString()));

                    List<string> teksty = Synchronizuj(panel);
                    Assert.Contains(teksty, t => t.Contains("Twoja biblioteka wymaga aktualizacji"));
                    Assert.Contains(teksty, t => t.Contains("Synchronizacja zakończona pomyślnie!"));
                    Assert.Equal(new[] { "Moja biblioteka(Dokumenty,Rysunki)" }, Drzewo(panel, eksplorer));
                    Assert.Equal("Moja biblioteka", eksplorer.tabControl1.TabPages[0].Name);
                    // Strings, links and files as the service described them; the dictionaries too.
                    Assert.Equal(new[] { "1|2003|name|Instrukcja" }, Wiersze(sciezka, "SELECT * FROM kkp_string WHERE objid = 2003"));
                    Assert.Equal(new[] { "1|2004|name|Rzut", "1|2004|desc|" }, Wiersze(sciezka, "SELECT * FROM kkp_string WHERE objid = 2004 ORDER BY field DESC"));
                    Assert.Equal(new[] { "2001|2003|1", "2001|2005|2" }, Wiersze(sciezka, "SELECT * FROM obj_obj_link WHERE objid = 2001 ORDER BY linkid"));
                    Assert.Equal(new[] { "2003|instrukcja.pdf|5" }, Wiersze(sciezka, "SELECT * FROM obj_file WHERE objid = 2003"));
                    Assert.Equal(new[] { "pl", "en" }, Wiersze(sciezka, "SELECT abbr FROM kkp_lang ORDER BY langid"));
                    // A file listed under one name is stored under the object id, as in 2003/2003,
                    // while 2004's files keep their listed names.
                    Assert.Equal("PDF instrukcja\n", File.ReadAllText(objdata + "2003/2003"));
                    Assert.Equal("PNG rzut\n", File.ReadAllText(objdata + "2004/rzut.png"));
                    Assert.Equal("PNG miniatura\n", File.ReadAllText(objdata + "2004/rzut_m.png"));
                    Assert.True(File.Exists(objdata + "2005/2005"));

                    // The program language switched to English in the settings: the entry is relabelled and Sync still runs.
                    using (Dialogi dialogi = new Dialogi())
                    {
                        // Runs for each dialog shown, here the settings window: it picks English
                        // and confirms.
                        dialogi.Wypelnij = f =>
                        {
                            ComboBox jezyk = (ComboBox)f.Controls.Find("App_Language", true)[0];
                            jezyk.SelectedIndex = jezyk.FindStringExact("English");
                            ((Button)f.Controls.Find("USTAWIENIAOK", true)[0]).PerformClick();
                        };
                        ((Button)panel.Controls["Ustawienia"]).PerformClick();
                        Application.DoEvents();
                    }
                    // The entry is relabelled in the new language without restarting the program.
                    Assert.Equal("User libraries in the www.archispace.pl service", panel.DataBaseComboBox.Text);

                    // A change (a new name) and a deletion at a whole minute, both after the last sync.
                    DateTime teraz = DateTime.Now;
                    // Truncating to the minute and adding two keeps the change after the sync that
                    // just ran, for example 10:37:45 gives 10:39:00.
                    string pozniej = Data(new DateTime(teraz.Year, teraz.Month, teraz.Day, teraz.Hour, teraz.Minute, 0).AddMinutes(2));
                    u.Obiekt(2001, "typ=2", "zmieniony=" + pozniej, "wezel=202;201;1", "napis=1;name;Dokumenty budowy");
                    // 2005 keeps its old change date but gains a deletion date after the last
                    // sync, so its strings, link and files are all dropped.
                    u.Obiekt(2005, "typ=40", "zmieniony=" + dawno, "usuniety=" + pozniej);
                    teksty = Synchronizuj(panel);
                    // Messages now come in English because of the language change above.
                    Assert.Contains(teksty, t => t.Contains("Synchronisation completed successfully!"));
                    Assert.Equal(new[] { "Moja biblioteka(Dokumenty budowy,Rysunki)" }, Drzewo(panel, eksplorer));
                    Assert.Empty(Wiersze(sciezka, "SELECT * FROM kkp_string WHERE objid = 2005"));
                    Assert.Equal(new[] { "2001|2003|1" }, Wiersze(sciezka, "SELECT * FROM obj_obj_link WHERE objid = 2001"));
                    Assert.False(Directory.Exists(objdata + "2005"));
                    Assert.True(File.Exists(objdata + "2003/2003"));

                    // A change whose file the service fails to send: the sync is reported failed and its rows are not kept.
                    u.Obiekt(2003, "typ=40", "zmieniony=" + pozniej, "link=2001;1", "napis=1;name;Instrukcja 2", "rysunek=3;8;5;brak.pdf");
                    teksty = Synchronizuj(panel);
                    Assert.Contains(teksty, t => t.Contains("Wystąpił błąd podczas pobierania plików."));
                    Assert.DoesNotContain(teksty, t => t.Contains("Synchronisation completed successfully!"));
                    // The old name remains: the failed sync's rows for 2003 were not kept.
                    Assert.Equal(new[] { "1|2003|name|Instrukcja" }, Wiersze(sciezka, "SELECT * FROM kkp_string WHERE objid = 2003"));
                }
                finally
                {
                    Setup.Close(form);
                }
            }
        }

        [Fact]
        public void Choosing_the_empty_user_library_after_sorted_catalogues_offers_the_wizard_and_shows_its_help()
        {
            // The user library is registered before the catalogues, yet the combo lists the
            // catalogues sorted by name ahead of it, with favourites last.
            BibliotekaUzytkownika();
            Katalog.Przyklad("qwe");
            Katalog.Przyklad("abc");
            AP2.PAA_StartForm form = Setup.StartProgram("pl");
            try
            {
                PanelControl.PAA_Panel_Control panel = form.asystent.PanelKontrolny;
                Assert.Equal(new[] { "Katalog abc", "Katalog qwe", "Biblioteki użytkowników w serwisie www.archispace.pl", "Ulubione" },
                    panel.DataBaseComboBox.Items.Cast<object>().Select(i => i.ToString()));
                List<Type> okna = new List<Type>();
                using (Dialogi dialogi = new Dialogi())
                {
                    // Cancel answers every dialog and so declines the wizard, while Wypelnij
                    // records each window's type.
                    dialogi.Odpowiedz = DialogResult.Cancel;
                    dialogi.Wypelnij = f => okna.Add(f.GetType());
                    // Index 2 is the user library entry, still empty.
                    panel.DataBaseComboBox.SelectedIndex = 2;
                    Application.DoEvents();
                }
                Assert.Equal(new[] { typeof(PanelControl.KreatorSynchronizacji) }, okna);
                // Declining the wizard still leaves the help page open in the display panel.
                Assert.True(form.asystent.PanelWyswietlania.TabControl_Haupt.TabPages.ContainsKey("Pomoc"));
            }
            finally
            {
                Setup.Close(form);
            }
        }

        [Fact]
        public void A_wrong_password_takes_the_refusal_path_and_syncs_nothing()
        {
            string sciezka = BibliotekaUzytkownika();
            // The saved password "zle" does not match Haslo, so the server refuses the login.
            using (Usluga u = new Usluga("zle"))
            {
                u.Obiekt(2000, "typ=1", "korzen=1", "zmieniony=2020-05-01 10:00:00", "wezel=201;200;0", "napis=1;name;Moja biblioteka");
                AP2.PAA_StartForm form = Setup.StartProgram("pl");
                try
                {
                    PanelControl.PAA_Panel_Control panel = form.asystent.PanelKontrolny;
                    using (Dialogi dialogi = new Dialogi())
                    {
                        // The refusal is confirmed, the login dialog that follows it cancelled.
                        dialogi.Wypelnij = f => dialogi.Odpowiedz = f is PanelControl.LoginPasswdWebAccount ? DialogResult.Cancel : DialogResult.OK;
                        ((Button)panel.Controls["SyncButton"]).PerformClick();
                        Application.DoEvents();
                        // Exactly two dialogs: the refusal message, then the login window.
                        Assert.Equal(2, dialogi.Teksty.Count);
                        Assert.Contains("Podany login lub hasło jest nieprawidłowe", dialogi.Teksty[0]);
                        Assert.Contains("Login do serwisu", dialogi.Teksty[1]);
                    }
                    // The library stays empty after the refused login.
                    Assert.Empty(Wiersze(sciezka, "SELECT * FROM kkp_string"));
                }
                finally
                {
                    Setup.Close(form);
                }
            }
        }

        [Fact]
        public void The_mail_worker_shows_the_unread_count_on_the_tray_icon()
        {
            Setup.ClearLibraries();
            using (Usluga u = new Usluga(Usluga.Haslo))
            {
                // Lines are date;flag;title; the two with flag 0 are the unread ones, matching the
                // count of 2 asserted below.
                u.Zapisz("poczta.txt", "2020-05-01 10:00:00;1;Witamy", "2020-05-02 10:00:00;0;Nowa biblioteka", "2020-05-03 10:00:00;0;Cennik");
                // The worker's stop flag is static: an earlier window of this process set it.
                PanelControl.Worker.ResetStopFlag();
                AP2.PAA_StartForm form = Setup.StartProgram("pl");
                try
                {
                    // Polls up to 200 times at 50 ms, about ten seconds, for the worker's first
                    // check to fill the balloon text.
                    for (int i = 0; i < 200 && string.IsNullOrEmpty(form.notifyIcon1.BalloonTipText); i++)
                    {
                        System.Threading.Thread.Sleep(50);
                        Application.DoEvents();
                    }
                    Assert.Equal("Masz nowe wiadomości(2)", form.notifyIcon1.BalloonTipTitle);
                    Assert.StartsWith("Masz (2) nieprzeczytanych wiadomości.", form.notifyIcon1.BalloonTipText);

                    // A message arrives; the next check posts the date the last reply gave, so only it is new.
                    u.Zapisz("poczta.txt", "2020-05-01 10:00:00;1;Witamy", "2020-05-02 10:00:00;0;Nowa biblioteka", "2020-05-03 10:00:00;0;Cennik",
                        Data(DateTime.Now.AddMinutes(1)) + ";0;Faktura");
                    // A short interval makes the second check happen inside the polling loop; the
                    // value is static, so the finally block restores 10*60*1000.
                    PanelControl.Worker.OdstepSprawdzania = 200;
                    for (int i = 0; i < 200 && !form.notifyIcon1.BalloonTipText.StartsWith("Masz (3)"); i++)
                    {
                        System.Threading.Thread.Sleep(50);
                        Application.DoEvents();
                    }
                    // The title counts only the newly arrived message while the text reports three
                    // unread.
                    Assert.Equal("Masz nowe wiadomości(1)", form.notifyIcon1.BalloonTipTitle);
                }
                finally
                {
                    PanelControl.Worker.OdstepSprawdzania = 10 * 60 * 1000;
                    Setup.Close(form);
                }
            }
        }

        [Fact]
        public void The_first_sync_date_stays_unknown_when_the_library_refuses_its_insert()
        {
            string sciezka = BibliotekaUzytkownika();
            MidaNo.SQL sq = new MidaNo.SQL();
            // Read Only=True makes the library refuse writes, so Sync_Get_DateTime cannot insert
            // the account's row.
            sq.sqlconn = new SQLiteConnection("Data Source=" + sciezka + ";Version=3;Read Only=True");
            sq.sqlconn.SetPassword(sq.GetHaslo(sciezka));
            sq.sqlconn.Open();
            MidaNo.UserAccout konto = new MidaNo.UserAccout();
            konto.login = Usluga.Login;
            new MidaNo.DataBaseEdit().Sync_Get_DateTime(sq, ref konto);
            sq.DisconnectDB();
            // The date stays default(DateTime) and no db_user row was written.
            Assert.Equal(new DateTime(), konto.lastSyncData);
            Assert.Empty(Wiersze(sciezka, "SELECT * FROM db_user"));
        }

        [Fact]
        public void The_sync_date_reads_back_in_a_culture_with_another_time_separator()
        {
            string sciezka = BibliotekaUzytkownika();
            System.Globalization.CultureInfo kultura = System.Threading.Thread.CurrentThread.CurrentCulture;
            // fi-FI writes times with periods, for example 10.30.00, so culture-dependent
            // formatting of the stored date would not read back.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("fi-FI");
            MidaNo.SQL sq = new MidaNo.SQL();
            try
            {
                sq.ConnectDB(sciezka);
                MidaNo.DataBaseEdit db = new MidaNo.DataBaseEdit();
                MidaNo.UserAccout konto = new MidaNo.UserAccout();
                konto.login = Usluga.Login;
                // Called before Set so the account's row exists; the earlier test shows Get is
                // where that row is inserted.
                db.Sync_Get_DateTime(sq, ref konto);
                konto.lastSyncData = new DateTime(2024, 5, 1, 10, 30, 0);
                db.Sync_Set_DateTime(sq, ref konto);
                // Reset so the assertion can only pass if Get reads the stored value back.
                konto.lastSyncData = new DateTime();
                db.Sync_Get_DateTime(sq, ref konto);
                Assert.Equal(new DateTime(2024, 5, 1, 10, 30, 0), konto.lastSyncData);
            }
            finally
            {
                sq.DisconnectDB();
                // The culture is restored on the test thread so later tests see the original one.
                System.Threading.Thread.CurrentThread.CurrentCulture = kultura;
            }
        }
    }
}
