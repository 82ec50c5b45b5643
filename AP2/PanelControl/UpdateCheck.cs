/*
 * Downloads a small update description file on a separate thread and parses its "name:value" lines
 * into uinfo. It compares the version number there with one stored through Rejestr. It then either
 * offers to start the updater program or reports that nothing new, or no connection, was found.
 * CreateUpdateThread fills ft and starts RunDownload. The WebClient completion handler then runs
 * DecodeFile, empties the TEMP folder, sets relase and calls PoPobraniu. forma must be set before
 * CreateUpdateThread, because ft captures it at that moment.
 */
using System;
using System.IO;

using System.Net;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;

using MidaNo;

namespace PanelControl
{
    class UpdateCheck
    {
        public Form forma = null;

        public bool UpdAvailable = false;
        public bool relase = false;

        /// <summary>
        /// Holds one download request: the source address, the local target path, and whether
        /// messages are shown when no update is found.
        /// </summary>
        private struct FromTo
        {
            public Uri From;
            public string To;
            public bool showwindow;
            public Form forma;
        }

        private WebClient wc;
        public bool bCloseOnEnd = false;
        public bool break_download = false;

        /// <summary>
        /// Slots are indexed by position in UpdateNames, so slot 2 holds the vernumber text. The
        /// array is not cleared between calls to DecodeFile.
        /// </summary>
        string[] UI_table = new string[100];

        private Thread t;
        public struct UpdateInfo
        {
            public string appid;
            public string appname;
            public int vernumber;
            public DateTime verdate;
            public Uri url;
            public Uri web;
        }

        /// <summary>
        /// This order fixes the UI_table index that DecodeFile reads back for each field.
        /// </summary>
        string[] UpdateNames = { "appid", "appname", "vernumber", "verdate", "url", "web" };
        FromTo ft = new FromTo();
        /// <summary>
        /// Picks which stored version UpdateAvailable compares against. It is true for a check the
        /// user started, false otherwise.
        /// </summary>
        private bool FromUstawienia;
        public UpdateInfo uinfo = new UpdateInfo();
              
        /// <summary>
        /// These hold the previous and the latest byte count reported by the download. -1 marks a
        /// fresh start.
        /// </summary>
        private long stan_prev = 0;
        private long stan_next = 0;

        public void CreateUpdateThread(string source_url, string dest, bool showWindow)
        {
            // showWindow does two jobs. It selects the version UpdateAvailable compares against,
            // and it decides whether PoPobraniu shows a message when there is no update.
            this.FromUstawienia = showWindow;
            this.t = new System.Threading.Thread(new ThreadStart(RunDownload));
            t.Name = "Test Thread";

            ft = new FromTo();
            ft.From = new Uri(source_url);
            ft.To = dest;
            ft.showwindow = showWindow;
            ft.forma = this.forma;

            stan_prev = -1;

            string temp = "";

            // The TEMP folder must exist before the download starts. KasowanieTempa empties it
            // once the download has been processed.
            Language.GetApplicationPaths("TEMP", ref temp);
            if (!System.IO.Directory.Exists(temp))
            {
                System.IO.Directory.CreateDirectory(temp);
            }

            t.Start();
        }

        /// <summary>
        /// Runs after DecodeFile has filled uinfo. It shows either the update question or an
        /// information message. Control texts are loaded from result.ini in the LANG folder, which
        /// GenerateFile prepares first.
        /// </summary>
        private void PoPobraniu()
        {
            Language lang = new Language();
            lang.GenerateFile();       
            string lpath = "";
            Language.GetApplicationPaths("LANG", ref lpath);
            lpath += "result.ini";



            if (UpdateAvailable())
            {
                Question q = new Question();
                lang.Language_ZaladujKontrolki(lpath, q.Controls, true);
                q.BringToFront();

                if (q.ShowDialog() == DialogResult.OK)
                {                    
                    string path = "";
                    Language.GetApplicationPaths("EXE", ref path);
                    // The path obtained from GetApplicationPaths is replaced by the install folder
                    // stored in Rejestr.
                    path = Rejestr.ProgramInstallFolder;
                    path += @"\SYMEZA Actualisation.exe";

                    if (System.IO.File.Exists(path))
                    {
                        // The updater starts only if it exists in the install folder. The
                        // arguments are passed exactly as written.
                        System.Diagnostics.Process.Start(path, "nazwa true");
                    }
                }

                // Ticking the box stores the offered version as AppVersionLastActualisation.
                // Automatic checks, which compare against that value, will then stop offering the
                // same number: if 15 is stored and 15 is offered, 15 > 15 is false.
                if (q.chbInfo.Checked)
                {
                    Rejestr rej = new Rejestr();
                    rej.AppVersionLastActualisation = uinfo.vernumber.ToString();
                }
            }
            else
            {
                // The no-update and no-connection messages appear only for checks started with
                // showWindow true.
                if (ft.showwindow)
                {
                    Komunikat k = new Komunikat();
                    // -911 is set by DecodeFile when the downloaded file is empty or missing, used
                    // here as the "no connection" marker.
                    if (uinfo.vernumber == -911)
                    {
                        k.label1.Text = "Brak połączenia z internetem. Sprawdź połączenie.";
                    }
                    else
                    {
                        k.label1.Text = "Masz zainstalowaną aktualną wersję programu. ";
                    }

                    lang.Language_ZaladujKontrolki(lpath, k.Controls, true);
                    k.ShowDialog();
                }
            }



            // usuñ plik z zip
            this.KasowanieTempa();
        }

        /// <summary>
        /// Deletes each file directly inside TEMP and leaves subfolders alone. Any exception is
        /// swallowed, and it also ends the loop, so files after one that fails to delete stay in
        /// place.
        /// </summary>
        private void KasowanieTempa()
        {
            try
            {
                string temp = "";
                Language.GetApplicationPaths("TEMP", ref temp);

                if (!System.IO.Directory.Exists(temp))
                {
                    System.IO.Directory.CreateDirectory(temp);
                }
                else
                {
                    System.IO.DirectoryInfo dir = new DirectoryInfo(temp);
                    System.IO.FileInfo[] files = dir.GetFiles();
                    foreach (System.IO.FileInfo fi in files)
                    {
                        System.IO.File.Delete(fi.FullName);
                    }
                }
            }
            catch
            {

            }
        }


        /// <summary>
        /// Climbs the Owner chain and closes only the topmost form. The recursion ends at a form
        /// with no owner.
        /// </summary>
        private void CloseForm(Form forma)
        {
            if (forma.Owner != null)
            {
                this.CloseForm(forma.Owner);
            }
            else
            {
                forma.Close();
            }
        }

        /// <summary>
        /// A file left from an earlier run is deleted first. Otherwise DecodeFile could read old
        /// content if the new download writes nothing. The download itself continues after this
        /// method returns. Its progress and completion arrive through the two handlers.
        /// </summary>
        private void RunDownload()
        {
            this.wc = new WebClient();
            break_download = false;

            wc.DownloadFileCompleted += new AsyncCompletedEventHandler(wc_DownloadFileCompleted);
            wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(wc_DownloadProgressChanged);

            FileInfo fil = new FileInfo(ft.To);
            if (fil.Exists)
            {
                fil.Delete();
            }
            wc.DownloadFileAsync(ft.From, ft.To);
        }

        private void wc_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            stan_prev = stan_next;
            stan_next = e.BytesReceived;
        }

        private void wc_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            this.t.Abort();
            Thread.Sleep(10);


            // DecodeFile reads ft.To before KasowanieTempa empties the TEMP folder. The order
            // matters if the downloaded file lies there.
            this.DecodeFile();
            Thread.Sleep(10);
            // usuñ plik z zip
            this.KasowanieTempa();

            // Set before any dialog opens, once the file has been read.
            relase = true;

            this.PoPobraniu();
        }

        /// <summary>
        /// Any exception, such as a non-numeric vernumber, a bad date or a bad address, is
        /// swallowed. uinfo then keeps whatever fields were set before the failure.
        /// </summary>
        private void DecodeFile()
        {
            try
            {
                string[] separator = { "\n" };


                System.IO.FileInfo fi = new FileInfo(ft.To);
                if (fi.Exists && fi.Length > 0)
                {
                    System.IO.StreamReader sr = new System.IO.StreamReader(ft.To);
                    string plik = sr.ReadToEnd();
                    sr.Close();




                    // The file is split on "\n" only. DecodeFile trims any trailing "\r" from each
                    // value.
                    string[] tab = plik.Split(separator, System.StringSplitOptions.RemoveEmptyEntries);


                    uinfo = new UpdateInfo();

                    int UI_id = 0;

                    foreach (string s in tab)
                    {
                        UI_id = 0;
                        // UI_id counts the names tried, so on a match it equals that name's index.
                        // "vernumber:15" stops at index 2. The first name in list order that
                        // starts the line wins.
                        foreach (string si in this.UpdateNames)
                        {
                            if (s.IndexOf(si) == 0)
                            {
                                // The "\r" of CRLF lines is cut off the value; for "vernumber:12\r"
                                // and "vernumber:12" this gives "12". A line without ':' is taken
                                // from its start.
                                string value = s.Substring(s.IndexOf(":") + 1).TrimEnd('\r');
                                if (value.Length > 0)
                                {
                                    UI_table[UI_id] = value;
                                    break;
                                }
                                else
                                {
                                    // An empty value leaves the slot as it was, including any
                                    // value kept from an earlier call.
                                    break;
                                }
                            }
                            UI_id++;
                        }
                    }

                    UI_id = 0;
                    // A slot that stayed null leaves the field at its default, so a missing
                    // vernumber reads as 0.
                    if (UI_table[UI_id] != null)
                        uinfo.appid = UI_table[UI_id];
                    UI_id++;
                    if (UI_table[UI_id] != null)
                        uinfo.appname = UI_table[UI_id];
                    UI_id++;
                    if (UI_table[UI_id] != null)
                        uinfo.vernumber = System.Convert.ToInt32(UI_table[UI_id]);

                    UI_id++;
                    if (UI_table[UI_id] != null)
                    {
                        string iv = UI_table[UI_id];
                        // The date is expected as eight digits, year, month, day. Dashes go in
                        // after the fourth and the sixth digit, because the second insert counts
                        // the first dash. The result is then parsed.
                        iv = iv.Insert(4, "-");
                        iv = iv.Insert(7, "-");
                        uinfo.verdate = System.Convert.ToDateTime(iv);
                    }



                    UI_id++;
                    if (UI_table[UI_id] != null)
                    {
                        uinfo.url = new Uri(UI_table[UI_id]);
                    }
                    UI_id++;
                    if (UI_table[UI_id] != null)
                    {
                        uinfo.web = new Uri(UI_table[UI_id]);
                    }
                    UI_id++;
                }
                else
                {
                    // A missing or empty file resets all fields and sets only the marker that
                    // PoPobraniu checks.
                    this.uinfo = new UpdateInfo();
                    this.uinfo.vernumber = -911;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns true only when the downloaded number is strictly greater than the stored one.
        /// With 14 stored and 15 downloaded it returns true. A result of 0 or -911 from DecodeFile
        /// never exceeds a stored version of zero or more.
        /// </summary>
        private Boolean UpdateAvailable()
        {
            Rejestr rej = new Rejestr();
            int existVersion = 0;
            if (!FromUstawienia)
            {
                existVersion = System.Convert.ToInt32(rej.AppVersionLastActualisation);
            }
            else
            {
                existVersion = System.Convert.ToInt32(rej.Version);
            }
            if (this.uinfo.vernumber > existVersion)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
