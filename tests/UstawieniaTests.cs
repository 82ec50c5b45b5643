/*
 * Tests that drive the settings dialog, the update check and the "what's new" window through a
 * running program. Each test clears the libraries, prepares registry values, starts the main form
 * and closes it in a finally block. A Dialogi's Wypelnij callback fills in and clicks each form
 * the program opens, and its Teksty list is then checked alongside the ProgramConfig registry
 * values and the window's reloaded controls. The update tests point ServiceAddress at a local
 * WebService.Serwer that serves a file, which is rewritten between checks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using PanelControl;
using Xunit;

namespace Tests
{
    /// <summary>The settings dialog, the update check and "what's new".</summary>
    public class UstawieniaTests
    {
        /// <summary>
        /// Reads an instance field by name through reflection, whether public or private, so the
        /// tests can reach the dialogs' controls. A misspelt name makes GetField return null and
        /// the call throw, and a wrong T fails the cast.
        /// </summary>
        static T Pole<T>(object o, string nazwa)
        {
            return (T)o.GetType().GetField(nazwa, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        static RegistryKey Konfiguracja
        {
            // Opens the key again on each read, so a test sees the values the program wrote after
            // start. Serwer writes ServiceAddress to this same key.
            get { return new MidaNo.Rejestr().GetKey("c", "ProgramConfig"); }
        }

        /// <summary>Clicks the toolbar's settings button (the dialog is answered by a Dialogi).</summary>
        static void Ustawienia(AP2.PAA_StartForm form)
        {
            ((Button)form.asystent.PanelKontrolny.Controls["Ustawienia"]).PerformClick();
            // Runs the messages queued by the click before the caller goes on to its assertions.
            Application.DoEvents();
        }

        /// <summary>
        /// Polls the condition, pumping messages every 20 ms for up to 20 seconds, so that work the
        /// program finishes later can still run. The final Assert evaluates the condition again, so
        /// a timeout fails the test.
        /// </summary>
        static void Czekaj(Func<bool> warunek)
        {
            Stopwatch czas = Stopwatch.StartNew();
            while (!warunek() && czas.ElapsedMilliseconds < 20000)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(warunek());
        }

        /// <summary>Points the update address at a stand-in on a free port (not started yet).</summary>
        static WebService.Serwer Serwer(string dane)
        {
            // Port 0 makes the system pick a free port. The listener is stopped again so that the
            // server can bind the same port later.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            string port = ((IPEndPoint)l.LocalEndpoint).Port.ToString();
            l.Stop();
            MidaNo.Rejestr r = new MidaNo.Rejestr();
            // Written before the program starts, so both its start check and the settings button
            // use this address.
            r.SetValue(r.GetKey("c", "ProgramConfig"), "ServiceAddress", "http://127.0.0.1:" + port);
            // The server is only built here, and the caller decides when to Start it. This lets a
            // test check first with nothing listening.
            return new WebService.Serwer(new Dictionary<string, string> { { "port", port }, { "update", dane } });
        }

        [Fact]
        public void Settings_OK_saves_the_program_language_and_the_login_and_reloads_the_texts()
        {
            Setup.ClearLibraries();
            Katalog.Przyklad("kat10");
            AP2.PAA_StartForm form = Setup.StartProgram("pl");
            try
            {
                object biblioteka = null;
                using (Dialogi dialogi = new Dialogi())
                {
                    dialogi.Wypelnij = f =>
                    {
                        if (!(f is Ustawienia))
                            return;
                        // Read before OK, from the library grid's first row, second column.
                        biblioteka = Pole<DataGridView>(f, "DB_Info").Rows[0].Cells[1].Value;
                        ComboBox jezyk = Pole<ComboBox>(f, "App_Language");
                        // FindStringExact gives the index of the list entry that matches the text
                        // exactly.
                        jezyk.SelectedIndex = jezyk.FindStringExact("English");
                        Pole<TextBox>(f, "T_Login").Text = "jan";
                        Pole<TextBox>(f, "T_Passwd").Text = "tajne";
                        Pole<CheckBox>(f, "LoginPassword_Remember").Checked = true;
                        Pole<Button>(f, "USTAWIENIAOK").PerformClick();
                    };
                    Ustawienia(form);
                    // Opening and confirming the settings here records exactly one text.
                    Assert.Single(dialogi.Teksty);
                }
                Assert.Equal("Katalog kat10", biblioteka);
                Assert.Equal("en", Konfiguracja.GetValue("LanguageProgram"));
                Assert.Equal("jan", Konfiguracja.GetValue("Synch_Log"));
                // The stored value differs from the typed password, yet GetLoginPassRejestr below
                // returns it unchanged. This shows the value is transformed when saved and turned
                // back when read.
                Assert.NotEqual("tajne", Konfiguracja.GetValue("Synch_Pass"));
                string haslo = "", login = "";
                // The ref arguments come in the order password, then login.
                new MidaNo.Rejestr().GetLoginPassRejestr(ref haslo, ref login);
                Assert.Equal("tajne", haslo);

                // The window's texts are reloaded in English.
                PAA_Panel_Control panel = form.asystent.PanelKontrolny;
                // These three controls check that the texts of the window already open were
                // replaced, not only the saved setting.
                Assert.Equal("Favourites", panel.tekstyopisow.ulubione);
                Assert.Equal("Favourites", panel.DataBaseComboBox.Items[panel.DataBaseComboBox.Items.Count - 1].ToString());
                Assert.Equal("Add to favourites", form.asystent.PanelEksplorera.TRV_Menu_Right.Items["TSMI_AddToUlubione"].Text);
            }
            finally
            {
                Setup.Close(form);
            }
        }

        [Fact]
        public void Settings_without_an_open_library_show_the_stored_login_and_licence_and_OK_keeps_the_login()
        {
            Setup.ClearLibraries();
            string haslo = "tajne", login = "jan";
            new MidaNo.Rejestr().SetLoginPassRejestr(ref haslo, ref login, true);
            AP2.PAA_StartForm form = Setup.StartProgram("pl");
            // A library on a network share, installed while the program runs.
            MidaNo.Rejestr r = new MidaNo.Rejestr();
            // The library key is created after the program started, so the dialog has to read the
            // libraries when it opens.
            RegistryKey udzial = r.GetKey("c", "DataBase\\udzial");
            r.SetValue(udzial, "Path", @"\\serwer\katalogi\katalog.db");
            r.SetValue(udzial, "Name", "Katalog w sieci");
            try
            {
                string pokazane = null;
                using (Dialogi dialogi = new Dialogi())
                {
                    dialogi.Wypelnij = f =>
                    {
                        if (!(f is Ustawienia))
                            return;
                        // The four values are joined with "/" so that one StartsWith can check
                        // their order.
                        pokazane = Pole<TextBox>(f, "T_Login").Text + "/" + Pole<TextBox>(f, "T_Passwd").Text + "/"
                            + Pole<DataGridView>(f, "DB_Info").Rows[0].Cells[1].Value + "/"
                            + Pole<RichTextBox>(f, "rboxLicencja").Text;
                        Pole<Button>(f, "USTAWIENIAOK").PerformClick();
                    };
                    Ustawienia(form);
                }
                Assert.StartsWith("jan/tajne/Katalog w sieci/Umowa licencyjna", pokazane);
                Assert.Contains("nie jest dołączony", pokazane);
                // Both are emptied so that the read below has to fill them again from the
                // registry.
                haslo = login = "";
                new MidaNo.Rejestr().GetLoginPassRejestr(ref haslo, ref login);
                Assert.Equal("jan", login);
                Assert.Equal("tajne", haslo);
            }
            finally
            {
                Setup.Close(form);
            }
        }

        /// <summary>The settings' update button; returns what the check then showed.</summary>
        static string SprawdzAktualizacje(AP2.PAA_StartForm form)
        {
            using (Dialogi dialogi = new Dialogi())
            {
                // Every dialog other than the settings form is closed with Cancel.
                dialogi.Odpowiedz = DialogResult.Cancel;
                dialogi.Wypelnij = f =>
                {
                    if (!(f is Ustawienia))
                        return;
                    // The button is on the "about" tab.
                    Pole<TabControl>(f, "symeZa_TabControl1").SelectedIndex = 2;
                    Pole<Button>(f, "button1").PerformClick();
                };
                Ustawienia(form);
                // The check's result is the second recorded text and can arrive after the click
                // returns, so the test waits for it.
                Czekaj(() => dialogi.Teksty.Count == 2);
                return dialogi.Teksty[1];
            }
        }

        [Fact]
        public void Settings_update_check_offers_a_newer_version_and_reports_an_older_one_and_no_connection()
        {
            Setup.ClearLibraries();
            string dane = Path.Combine(Setup.NewFolder(), "update.txt");
            WebService.Serwer serwer = Serwer(dane);
            AP2.PAA_StartForm form = Setup.StartProgram("pl");
            try
            {
                // The start's own check (nothing listening yet) ends silently.
                Thread.Sleep(1000);
                serwer.Start();
                // The program's version is 0 (its assembly's minor revision).
                File.WriteAllText(dane, "appid:AA\nappname:Archispace Assistant\nvernumber:7\nverdate:20240115\nurl:http://127.0.0.1/setup.exe\nweb:http://127.0.0.1/\n");
                Assert.Contains("Dostępna jest nowa wersja programu.", SprawdzAktualizacje(form));
                // vernumber 0 equals the program's version, so it counts as current.
                File.WriteAllText(dane, "appid:AA\nvernumber:0\n");
                Assert.Contains("Masz zainstalowaną aktualną wersję programu.", SprawdzAktualizacje(form));
                // With the server stopped, the request fails and the no-connection message is
                // shown.
                serwer.Stop();
                Assert.Contains("Brak połączenia z internetem.", SprawdzAktualizacje(form));
            }
            finally
            {
                // Removes the local address so that later tests and runs use the normal setting.
                Konfiguracja.DeleteValue("ServiceAddress", false);
                Setup.Close(form);
            }
        }

        [Fact]
        public void The_start_check_offers_a_newer_version_and_remembers_it_when_told_not_to_remind()
        {
            Setup.ClearLibraries();
            string dane = Path.Combine(Setup.NewFolder(), "update.txt");
            // Served version 101 is greater than the remembered 100, so the start check offers it.
            File.WriteAllText(dane, "appid:AA\nvernumber:101\n");
            WebService.Serwer serwer = Serwer(dane);
            serwer.Start();
            new MidaNo.Rejestr().AppVersionLastActualisation = "100";
            AP2.PAA_StartForm form = null;
            try
            {
                using (Dialogi dialogi = new Dialogi())
                {
                    dialogi.Odpowiedz = DialogResult.Cancel;
                    dialogi.Wypelnij = f =>
                    {
                        // Ticking chbInfo before the Cancel answer asks the program not to remind
                        // again about this version.
                        if (f is Question)
                            ((Question)f).chbInfo.Checked = true;
                    };
                    form = Setup.StartProgram("pl");
                    // The remembered version becomes 101 only after the question has been
                    // answered, so reaching it proves the choice was saved.
                    Czekaj(() => new MidaNo.Rejestr().AppVersionLastActualisation == "101");
                    // Only one text is recorded, so the start check asked once and nothing else
                    // was shown.
                    Assert.Single(dialogi.Teksty);
                    Assert.Contains("Dostępna jest nowa wersja programu.", dialogi.Teksty[0]);
                }
            }
            finally
            {
                serwer.Stop();
                Konfiguracja.DeleteValue("ServiceAddress", false);
                Setup.Close(form);
            }
        }

        [Fact]
        public void Whats_new_shows_once_and_with_one_library_the_settings_follow_on_their_tab()
        {
            Setup.ClearLibraries();
            Katalog.Przyklad("kat13");
            MidaNo.Rejestr r = new MidaNo.Rejestr();
            // News set to "False" makes the next start show "what's new".
            r.SetValue(r.GetKey("c", "ProgramConfig"), "News", "False");
            int zakladka = -1;
            using (Dialogi dialogi = new Dialogi())
            {
                dialogi.Wypelnij = f =>
                {
                    if (f is Ustawienia)
                        zakladka = Pole<TabControl>(f, "symeZa_TabControl1").SelectedIndex;
                };
                Setup.Close(Setup.StartProgram("pl", false));
                // The first start records the "what's new" text and then a second text.
                Assert.Equal(2, dialogi.Teksty.Count);
                Assert.StartsWith("Co nowego w tej wersji programu.", dialogi.Teksty[0]);
                // With one library, the settings open on tab index 1.
                Assert.Equal(1, zakladka);

                Setup.Close(Setup.StartProgram("pl", false));
                // The count stays at 2 after the second start, so neither window appeared again.
                Assert.Equal(2, dialogi.Teksty.Count);
            }
        }
    }
}
