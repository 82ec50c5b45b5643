/*
 * Runs a modal window that logs the user in to a remote service, fetches the list of changed
 * objects and applies it to a local SQLite database and an objdata folder next to it. LogIn_Click
 * drives the whole run: it loops over login results, reads the header list into lista and, when
 * there are updates, calls CreateFolders, UpdateUserDataBase and DeleteEmptyFolders in that order.
 * UpdateUserDataBase keeps one transaction open across deleting rows, inserting rows, downloading
 * object files and drawings, and rebuilding dictionary tables, and commits only after all of them.
 * Each download is started asynchronously and then awaited by a polling loop that pumps window
 * messages until wc_DownloadFileCompleted sets the shared dalej and blad_pobierania flags.
 * Cancelling through the button or by closing the window sets sync_breake and rolls back, and the
 * running stage stops when it next checks that flag.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Xml;
using System.Net;
using System.Xml.XPath;
using System.Windows.Forms;
using System.Data.SQLite;
using MidaNo;

using System.Xml.Serialization;
using System.Text;
using System.Security.Cryptography;
using Ionic.Zip;
using System.Runtime.InteropServices.Expando;

namespace PanelControl
{
    public class Synchronizacja : Form
    {

        /// <summary>
        /// Localized captions and messages; passed on to every dialog this window opens and read
        /// for every message text.
        /// </summary>
        Multilangue tekstyopisow;

        /// <summary>
        /// Account filled by the login calls in LogIn_Click; its token goes into every download
        /// address, and it is handed to the XML readers and to the sync-time calls.
        /// </summary>
        public UserAccout userAcc = new UserAccout();
        /// <summary>
        /// Shared database wrapper; LogIn_Click replaces it with one connected to the sync path,
        /// and all later stages reuse its connection, command and transaction. The close handlers
        /// look at its connection state to decide whether a sync is running.
        /// </summary>
        SQL sq = new SQL();
        /// <summary>
        /// Mail data for the logged-in account; LogIn_Click resets and refills it, while CheckMail
        /// refills it through userAcc_mail.
        /// </summary>
        public DB_Mail mail_Info = new DB_Mail();

        /// <summary>
        /// Screen position applied to the window in Synchronizacja_Load.
        /// </summary>
        public System.Drawing.Point lokalizacja_okna = new System.Drawing.Point();

        /// <summary>
        /// Once true, closing the window no longer asks about aborting; it is set after a commit,
        /// after a declined update and after an accepted abort.
        /// </summary>
        bool SynchronizacjaZakonczona = false;

        /// <summary>
        /// Separate account used only by CheckMail, so a mail check leaves userAcc untouched.
        /// </summary>
        public UserAccout userAcc_mail = new UserAccout();

        /// <summary>
        /// Cleared before each download and set by wc_DownloadFileCompleted; the polling loops in
        /// SciaganieDWG and SciaganieObrazkow wait on it.
        /// </summary>
        bool dalej;
        /// <summary>
        /// Object headers from XML_Reading. The first entry gets separate handling: its first node
        /// goes through InsertFirstNode and the deletions skip it. A list with one entry or none
        /// means there is nothing to update.
        /// </summary>
        ArrayList lista;
        /// <summary>
        /// Set when the user agrees to abort; UpdateUserDataBase checks it between stages and
        /// SciaganieDWG checks it before each header.
        /// </summary>
        bool sync_breake;
        /// <summary>
        /// Set by wc_DownloadFileCompleted when the last download failed; the download loops then
        /// stop with false.
        /// </summary>
        bool blad_pobierania;

        private System.ComponentModel.IContainer components = null;
        private Label LoggedInServiceAss;
        private Button Sync_CloseForm;
        /// <summary>
        /// Overall bar for the current stage; each stage resets its range before stepping.
        /// </summary>
        public ProgressBar progress;
        public Label ProgressDesc;
        /// <summary>
        /// Per-file bar in percent, driven by the download callbacks and reset when each download
        /// completes.
        /// </summary>
        public ProgressBar progressBar1;
        public Label AktualnyProgress;

        public Synchronizacja(Multilangue tekstyop)
        {
            InitializeComponent();
            this.tekstyopisow = tekstyop;
        }
        /// <summary>
        /// Logs in and, when updates exist, runs the whole synchronization. With silent set, no
        /// login dialog or error message is shown, and a rejected login ends the run. The window is
        /// closed on every path. DialogResult becomes OK only after a commit; otherwise it is No,
        /// or Cancel when FormClosing finds the run unfinished.
        /// </summary>
        public void LogIn_Click(bool silent)
        {
            DataBaseEdit dbEdit = new DataBaseEdit();

            String path = " ";
            Rejestr rejestr_2 = new Rejestr();
            // The sync path names the database file; the other methods cut it back at objdata.dat
            // to find the objdata folder.
            rejestr_2.GetSyncPath(ref path);

            sq = new SQL();
            sq.ConnectDB(path);

            Rejestr rejestr = new Rejestr();
            NetConnection netConn = new NetConnection();
            bool syncMozl = false;


            // The outer loop runs again from the stored credentials only when a result other than
            // 1 or 0 leaves the account name empty. Result 1, result 0 and a cancelled prompt all
            // end it.
            while (userAcc.name == "" || userAcc.name == null)
            {
                String login = "";
                String pass = "";
                syncMozl = false;

                // Each pass starts from the credentials stored in the registry; later tries use
                // what GetLoginGetPass returns.
                rejestr.GetLoginPassRejestr(ref pass, ref login);
                netConn.LoginOnService(login, pass, ref this.userAcc);

                bool przerwij = false;
                // Result -2 asks for credentials again, -1 and -3 first show the wrong-login
                // message, and any other result leaves this loop to be judged below.
                while (true)
                {
                    if (userAcc.result == -2)
                    {
                        // In silent mode no dialog is shown, so the stored credentials are sent
                        // again; a missing or empty password ends the attempt.
                        if (!silent)
                            GetLoginGetPass(ref login, ref pass);
                        // A null login or password is how GetLoginGetPass reports that the dialog
                        // was cancelled.
                        if (login == null || pass == null || pass == "")
                        {
                            przerwij = true;
                            break;
                        }
                        netConn.LoginOnService(login, pass, ref this.userAcc);
                    }
                    else if (userAcc.result == -1 || userAcc.result == -3)
                    {
                        // In silent mode a rejected login ends the attempt without any message.
                        if (silent)
                        {
                            przerwij = true;
                            break;
                        }
                        WiadomoscBox wiad = new WiadomoscBox(this.tekstyopisow);
                        wiad.label1.Text = this.tekstyopisow.sync_Podany_login_lub_hasło_jest_nieprawidłowe;
                        wiad.Anuluj.Visible = false;
                        wiad.ShowDialog();
                        GetLoginGetPass(ref login, ref pass);
                        if (login == null || pass == null)
                        {
                            przerwij = true;
                            break;
                        }
                        netConn.LoginOnService(login, pass, ref this.userAcc);
                    }
                    else
                    {
                        break;
                    }
                }
                if (przerwij)
                    break;

                // 1 means logged in. 0 means no connection, which is reported only when not
                // silent.
                if (userAcc.result == 1)
                {
                    syncMozl = true;
                    break;
                }
                else if (userAcc.result == 0)
                {
                    if (silent)
                        break;
                    WiadomoscBox wiad = new WiadomoscBox(this.tekstyopisow);
                    wiad.label1.Text = this.tekstyopisow.sync_BrakPolączeniaZInternetem;
                    wiad.Anuluj.Visible = false;
                    wiad.ShowDialog();
                    break;
                }
            }
            // Cleared before reading, so a failed login leaves no mail data from an earlier run.
            mail_Info = new DB_Mail();
            if (syncMozl)
            {
                XMLClass.XML_Mail_Reading(ref this.mail_Info, ref userAcc);
                // Loads the stored sync time into userAcc before XML_Reading is called with the
                // same account.
                dbEdit.Sync_Get_DateTime(sq, ref userAcc);
                this.LoggedInServiceAss.Text = this.tekstyopisow.sync_Zalogowany_jako + " " + userAcc.name;
                this.LoggedInServiceAss.Invalidate();
                this.LoggedInServiceAss.Refresh();
                lista = new ArrayList();
                XMLClass.XML_Reading(ref lista, ref userAcc);
                progress.Value = 0;
                progress.Minimum = 0;
                // The maximum is the number of headers; DodajWpisyDoBazy steps once per header.
                progress.Maximum = lista.Count;
                progress.Step = 1;
                // A list with one entry or none is treated as up to date.
                if (lista.Count > 1)
                {
                    WiadomoscBox wiad = new WiadomoscBox(this.tekstyopisow);
                    string t = this.tekstyopisow.sync_Twoja_baza_danych_wymaga_aktualizacji_Czy_chcesz_ją_teraz_zaktualizować;
                    // The localized question contains a literal backslash-n. It is turned into a
                    // split marker so the two halves can be joined with a real line break. If
                    // there is no second half, the index throws, the exception is ignored and
                    // label1 keeps its earlier text.
                    t = t.Replace("\\n", "$");
                    string[] tT = t.Split('$');
                    try
                    {
                        wiad.label1.Text = tT[0] + "\n" + tT[1];
                    }
                    catch { }
                    if (wiad.ShowDialog() == DialogResult.OK)
                    {
                        // Folders are created before the data stages and empty ones removed
                        // afterwards. DeleteEmptyFolders runs even when UpdateUserDataBase rolled
                        // back or closed the window.
                        this.Show();
                        CreateFolders();
                        UpdateUserDataBase(userAcc);
                        DeleteEmptyFolders();

                    }
                    else
                    {
                        // Declined update: marking the run finished keeps FormClosing from asking
                        // about aborting and from overwriting No with Cancel.
                        this.DialogResult = DialogResult.No;
                        this.SynchronizacjaZakonczona = true;
                    }
                }
                else
                {
                    this.DialogResult = DialogResult.No;
                    if (!silent)
                    {
                        WiadomoscBox wiad = new WiadomoscBox(this.tekstyopisow);
                        wiad.label1.Text = this.tekstyopisow.sync_Twoja_baza_danych_jest_aktualna;
                        wiad.Anuluj.Visible = false;
                        wiad.ShowDialog();
                    }

                }
                Close();
            }
            else
            {
                Close();
            }


        }
        /// <summary>
        /// Logs in with the stored credentials into userAcc_mail and, on result 1, reads the mail
        /// data. Any other result, and any exception, returns false.
        /// </summary>
        public bool CheckMail()
        {
            try
            {
                Logowanie(ref userAcc_mail);
                if (userAcc_mail.result == 1)
                {
                    XMLClass.XML_Mail_Reading(ref this.mail_Info, ref userAcc_mail);
                    return true;
                }
            }
            catch { }
            return false;
        }

        void Logowanie(ref UserAccout u_account)
        {
            Rejestr rejestr = new Rejestr();
            NetConnection netConn = new NetConnection();
            String login = "";
            String pass = "";
            // A fresh object replaces whatever the caller passed, so no value survives from an
            // earlier login.
            u_account = new UserAccout();

            rejestr.GetLoginPassRejestr(ref pass, ref login);
            netConn.LoginOnService(login, pass, ref u_account);
        }
        /// <summary>
        /// Compares the languages used in the database with the full language table. When the row
        /// counts differ, or the inner search finds no match for a used row, the dictionary tables
        /// are rebuilt from the list XML_Reading_Language_etc fills.
        /// </summary>
        void CheckLanguageTypes_etc(UserAccout userAcc)
        {
            DataTable dt_sql_langs = new DataTable();
            DataTable dt_xml_langs = new DataTable();

            sq.Get_LanguageSet_UsedInDB(ref dt_sql_langs);
            sq.GetAllLanguages(ref dt_xml_langs);
            bool czysame = true;
            if (dt_sql_langs.Rows.Count != dt_xml_langs.Rows.Count)
            {
                czysame = false;
            }
            else
            {
                foreach (DataRow dr in dt_sql_langs.Rows)
                {
                    bool jest = false;
                    foreach (DataRow drm in dt_xml_langs.Rows)
                    {
                        // Column 2 of the full table is tested against column 0 of the used set.
                        if (drm[2] == dr[0])
                        {
                            jest = true;
                            break;
                        }
                    }
                    if (!jest)
                    {
                        czysame = false;
                        break;
                    }
                }

            }

            if (!czysame)
            {
                ArrayList la = new ArrayList();
                XMLClass.XML_Reading_Language_etc(ref la, ref userAcc);
                // Every entry goes through DodajWpisyDoBazy_Dictonary, which clears each table
                // before filling it. With several entries, only the last one's data remain.
                foreach (object ob in la)
                {
                    DB_Dictonary row = (DB_Dictonary)ob;
                    DodajWpisyDoBazy_Dictonary(ref row);
                }


            }

        }
        /// <summary>
        /// Empties seven object tables through the shared command, one statement at a time. The
        /// first failing statement throws and leaves the later tables as they were.
        /// </summary>
        void CzyscBaze()
        {
            sq.sqlite_cmd = sq.sqlconn.CreateCommand();
            sq.sqlite_cmd.CommandText = "DELETE FROM kkp_string";
            sq.sqlite_cmd.ExecuteNonQuery();

            sq.sqlite_cmd.CommandText = "DELETE FROM kkp_obj";
            sq.sqlite_cmd.ExecuteNonQuery();


            sq.sqlite_cmd.CommandText = "DELETE FROM kkp_tree";
            sq.sqlite_cmd.ExecuteNonQuery();


            sq.sqlite_cmd.CommandText = "DELETE FROM obj_drawing";
            sq.sqlite_cmd.ExecuteNonQuery();


            sq.sqlite_cmd.CommandText = "DELETE FROM obj_file";
            sq.sqlite_cmd.ExecuteNonQuery();


            sq.sqlite_cmd.CommandText = "DELETE FROM obj_imagegroup";
            sq.sqlite_cmd.ExecuteNonQuery();


            sq.sqlite_cmd.CommandText = "DELETE FROM obj_obj_link";
            sq.sqlite_cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Downloads the main file of every non-deleted header whose type id is in the list below,
        /// one at a time, into objdata\&lt;objid&gt;\&lt;objid&gt;. Returns false when a download
        /// reports an error. A cancel ends the loop early but still returns true, and
        /// UpdateUserDataBase then sees sync_breake.
        /// </summary>
        bool SciaganieDWG(ref ProgressBar progress, UserAccout userAcc)
        {
            int total = 0;
            ArrayList displaytypes = new ArrayList();
            displaytypes.Add(12);
            displaytypes.Add(40);
            displaytypes.Add(41);
            displaytypes.Add(47);

            // The first pass only counts, so the bar's maximum equals the number of files the
            // second pass fetches.
            foreach (object o in lista)
            {
                Application.DoEvents();
                DB_HeaderClass header = (DB_HeaderClass)o;//header

                // A header whose DataTime_deleted is left at default(DateTime) is not deleted.
                if (header.DataTime_deleted == new DateTime() && displaytypes.IndexOf(header.typeid) >= 0)
                {
                    total++;
                }
            }
            progress.Value = 0;
            progress.Maximum = total;
            this.ProgressDesc.Invalidate();
            this.ProgressDesc.Refresh();
            foreach (object o in lista)
            {
                Application.DoEvents();
                if (sync_breake)
                {
                    break;
                }
                DB_HeaderClass header = (DB_HeaderClass)o;//header


                if (header.DataTime_deleted == new DateTime() && displaytypes.IndexOf(header.typeid) >= 0)
                {
                    this.ProgressDesc.Invalidate();
                    this.ProgressDesc.Refresh();

                    // The token and object id are appended to the query string as they are.
                    string URI = Rejestr.AdresSerwisu("https://www.cad-library.example/as/dl?token=" + userAcc.token + "&objId=" + header.objid.ToString());

                    String path_to = " ";
                    Rejestr rejestr = new Rejestr();
                    rejestr.GetSyncPath(ref path_to);
                    // The sync path must contain objdata.dat, or IndexOf returns -1 and Substring
                    // throws. Example: C:\Data\objdata.dat becomes C:\Data\objdata\, and object 57
                    // is saved as C:\Data\objdata\57\57.
                    path_to = path_to.Substring(0, path_to.IndexOf("objdata.dat"));
                    path_to = path_to + "objdata\\";
                    string path_inner = path_to + header.objid.ToString() + "\\" + header.objid.ToString();

                    // Cleared before starting, so the wait below ends only on this download's
                    // completion event; any existing file is deleted first.
                    dalej = false;
                    if (new FileInfo(path_inner).Exists)
                        System.IO.File.Delete(path_inner);
                    if (!Download_DWG(userAcc, URI, path_inner))
                    {
                        return false;
                    }
                    // Pumping messages while waiting keeps the window responsive and lets the
                    // completion event and the Cancel button run on this thread.
                    while (!dalej)
                    {
                        System.Threading.Thread.Sleep(50);
                        Application.DoEvents();

                    }
                    if (blad_pobierania)
                    {
                        return false;
                    }
                    progress.PerformStep();
                }
            }

            return true;
        }
        /// <summary>
        /// Downloads each drawing's file and then its thumbnail into the header's object folder.
        /// Drawings without a full path are skipped, as is any name that would land outside that
        /// folder. Returns false on the first failed download; unlike SciaganieDWG, it does not
        /// check sync_breake.
        /// </summary>
        bool SciaganieObrazkow(ref ProgressBar progress)
        {
            String path_to = " ";
            Rejestr rejestr = new Rejestr();
            rejestr.GetSyncPath(ref path_to);
            path_to = path_to.Substring(0, path_to.IndexOf("objdata.dat"));
            path_to = path_to + "objdata\\";

            int total = 0;
            foreach (object o in lista)
            {//total files
                DB_HeaderClass header = (DB_HeaderClass)o;//header
                total += header.ArrLi_drawing.Count;
            }
            progress.Value = 0;
            progress.Maximum = total;
            this.ProgressDesc.Invalidate();
            this.ProgressDesc.Refresh();
            foreach (object o in lista)
            {
                progress.PerformStep();
                DB_HeaderClass header = (DB_HeaderClass)o;//header
                foreach (Object oo in header.ArrLi_drawing)
                {
                    this.ProgressDesc.Invalidate();
                    this.ProgressDesc.Refresh();
                    DB_Drawing draw = (DB_Drawing)oo;
                    if (draw.path_full != null)
                    {
                        // The name keeps its leading slash: a path_full of img/a/x.png gives
                        // /x.png, so object 57's file goes to objdata\57/x.png.
                        string nazwaPliku = draw.path_full.Substring(draw.path_full.LastIndexOf("/"), draw.path_full.Length - draw.path_full.LastIndexOf("/"));
                        string path_inner = path_to + header.objid.ToString() + nazwaPliku;
                        string URI = Rejestr.AdresSerwisu("https://www.cad-library.example/" + draw.path_full);
                        // A name that resolves outside the object folder is not downloaded, but
                        // its progress step is still taken.
                        if (!IsInsideFolder(path_to + header.objid.ToString(), path_inner))
                        {
                            progress.PerformStep();
                            continue;
                        }

                        {
                            // Files in the object folder that match a pattern built from the file
                            // name are deleted first; a file that cannot be deleted is left in
                            // place.
                            DirectoryInfo di = new DirectoryInfo(path_to + header.objid.ToString());
                            string wzorzec = nazwaPliku.Substring(1, nazwaPliku.LastIndexOf(".") + 1) + "*";
                            FileInfo[] fr = di.GetFiles(wzorzec);
                            foreach (FileInfo fff in fr)
                            {
                                try
                                {
                                    System.IO.File.Delete(fff.FullName);
                                }
                                catch { }

                            }
                        }
                        dalej = false;
                        try
                        {
                            if (new FileInfo(path_inner).Exists)
                                System.IO.File.Delete(path_inner);
                        }
                        catch { }
                        if (!Download_DWG(userAcc, URI, path_inner))
                        {
                            return false;
                        }
                        while (!dalej)
                        {
                            System.Threading.Thread.Sleep(50);
                            Application.DoEvents();
                        }
                        if (blad_pobierania)
                        {
                            return false;
                        }


                        // The thumbnail follows the same steps without the pattern cleanup. A
                        // thumbnail name outside the folder is skipped without a download.
                        nazwaPliku = draw.path_thumb.Substring(draw.path_thumb.LastIndexOf("/"), draw.path_thumb.Length - draw.path_thumb.LastIndexOf("/"));
                        path_inner = path_to + header.objid.ToString() + nazwaPliku;
                        URI = Rejestr.AdresSerwisu("https://www.cad-library.example/" + draw.path_thumb);
                        if (IsInsideFolder(path_to + header.objid.ToString(), path_inner))
                        {
                            dalej = false;
                            try
                            {
                                if (new FileInfo(path_inner).Exists)
                                    System.IO.File.Delete(path_inner);
                            }
                            catch { }
                            if (!Download_DWG(userAcc, URI, path_inner))
                            {
                                return false;
                            }
                            while (!dalej)
                            {
                                System.Threading.Thread.Sleep(50);
                                Application.DoEvents();
                            }
                            if (blad_pobierania)
                            {
                                return false;
                            }
                        }
                        progress.PerformStep();
                    }
                }

            }

            return true;
        }
        /// <summary>
        /// Resolves both paths and requires the file to lie strictly below the folder. With base
        /// C:\D\objdata\57, the path C:\D\objdata\57/x.png passes, while C:\D\objdata\57/..\58\x
        /// resolves into 58 and fails. The folder itself fails the length test, and the added
        /// separator keeps a sibling such as 570 from matching. Case is ignored, and any path error
        /// gives false.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            try
            {
                string basePath = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string fullPath = Path.GetFullPath(path);
                return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase) && fullPath.Length > basePath.Length;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Starts the download on a new WebClient with no proxy and no default credentials and
        /// returns at once, always true. The outcome arrives later through the two handlers. An
        /// invalid address throws from the Uri constructor.
        /// </summary>
        bool Download_DWG(UserAccout userAcc, String uri, String path_to)
        {
            Uri uri2 = new Uri(uri);
            WebClient wc = new WebClient();
            wc.Proxy = null;
            wc.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(wc_DownloadFileCompleted);
            wc.DownloadProgressChanged += new System.Net.DownloadProgressChangedEventHandler(wc_DownloadProgressChanged);
            wc.UseDefaultCredentials = false;
            wc.DownloadFileAsync(uri2, path_to);
            return true;
        }

        /// <summary>
        /// Shows the percentage on the per-file bar and the sizes in whole kB in place of the $ in
        /// sync_Pobrano; 5120 of 10240 bytes reads 5/10 kB.
        /// </summary>
        private void wc_DownloadProgressChanged(object sender, System.Net.DownloadProgressChangedEventArgs e)
        {
            this.progressBar1.Value = e.ProgressPercentage;
            this.progressBar1.Invalidate();
            this.AktualnyProgress.Text = this.tekstyopisow.sync_Pobrano.Replace("$", (e.BytesReceived / 1024).ToString() + "/" + (e.TotalBytesToReceive / 1024).ToString())+" kB";
        }

        void wc_DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            this.progressBar1.Value = 0;
            this.progressBar1.Invalidate();
            // This is the only place that releases the wait loops in SciaganieDWG and
            // SciaganieObrazkow. It is raised on success, failure and cancellation alike; a
            // failure stops the loops.
            blad_pobierania = e.Error != null;
            dalej = true;

        }
        /// <summary>
        /// Runs only when there are updates, that is, more than one header. objdata is created if
        /// missing. Any exception shows one message box and skips the remaining headers.
        /// </summary>
        void CreateFolders()
        {
            try
            {
                if (lista != null && lista.Count > 1)
                {
                    String path_to = " ";
                    Rejestr rejestr = new Rejestr();
                    rejestr.GetSyncPath(ref path_to);
                    path_to = path_to.Substring(0, path_to.IndexOf("objdata.dat"));
                    path_to = path_to + "objdata\\";

                    Directory.CreateDirectory(path_to);
                    DirectoryInfo di = new DirectoryInfo(path_to);
                    foreach (object o in lista)
                    {
                        DB_HeaderClass header = (DB_HeaderClass)o;//header
                        string path_inner = path_to + header.objid.ToString();
                        DirectoryInfo di2 = new DirectoryInfo(path_inner);
                        // Deleted headers (a deletion time set) have their folder deleted
                        // recursively. Every other header gets a folder if it has none.
                        if (header.DataTime_deleted != new DateTime())
                        {
                            if (di2.Exists)
                            {
                                try
                                {
                                    di2.Delete(true);
                                }
                                catch { }
                            }
                        }
                        else if (!di2.Exists)
                        {
                            di.CreateSubdirectory(header.objid.ToString());
                        }
                    }
                }
            }
            catch { MessageBox.Show("Wystąpił błąd podczas tworzenia folderów.", "SYMEZA Garbelio Assistant"); }


        }
        /// <summary>
        /// Removes each direct subfolder of objdata that holds no files of its own, together with
        /// any subfolders inside it. The first error stops the scan without notice.
        /// </summary>
        void DeleteEmptyFolders()
        {
            try
            {
                String path_to = " ";
                Rejestr rejestr = new Rejestr();
                rejestr.GetSyncPath(ref path_to);
                path_to = path_to.Substring(0, path_to.IndexOf("objdata.dat"));
                path_to = path_to + "objdata\\";

                foreach (string d in Directory.GetDirectories(path_to))
                {
                    DirectoryInfo di = new DirectoryInfo(d);
                    FileInfo[] plikii = di.GetFiles();
                    if (plikii.Length == 0)
                    {
                        di.Delete(true);
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Shows the login dialog. Cancel yields a null login and password, which LogIn_Click
        /// treats as an abort. Otherwise the login is read from the registry, and the password
        /// comes from the dialog's Tag in place of the registry value.
        /// </summary>
        void GetLoginGetPass(ref String login, ref String pass)
        {
            LoginPasswdWebAccount form = new LoginPasswdWebAccount(this.tekstyopisow);
            if (form.ShowDialog() == DialogResult.Cancel)
            {
                login = null;
                pass = null;
            }
            else
            {
                login = "";
                pass = "";
                Rejestr rejestr = new Rejestr();
                rejestr.GetLoginPassRejestr(ref pass, ref login);
                pass = (String)form.Tag;
            }
            this.Refresh();
            this.Invalidate();
        }

        public static string MD5(string password)
        {

            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            ASCIIEncoding bytconverter = new ASCIIEncoding();
            String original = "RsA EnCryPTion is cool!!!";
            byte[] bytOriginal = bytconverter.GetBytes(original);

            byte[] bytEncrypt = rsa.Encrypt(bytOriginal, false);

            Console.WriteLine("Encrypted Data:  ");
            for (int i = 0; i < bytEncrypt.Length; i++)
            {
                Console.Write("{0} ", bytEncrypt[i]);
            }
            Console.WriteLine();
            Console.WriteLine();

            byte[] bytDecrypt = rsa.Decrypt(bytEncrypt, false);
            Console.WriteLine("Decrypted Data:  ");
            String strDecrypt = bytconverter.GetString(bytDecrypt);

            for (int i = 0; i < bytDecrypt.Length; i++)
            {
                Console.Write("{0}", strDecrypt[i]);
            }


            // The input bytes use the machine's default code page, so a non-ASCII password can
            // hash differently on another system. Each of the 16 hash bytes becomes two lowercase
            // hex digits, padded with a zero below 16: 10 gives 0a and 171 gives ab, for 32
            // characters in all.
            byte[] hashv = System.Text.Encoding.Default.GetBytes(password);
            try
            {
                System.Security.Cryptography.MD5CryptoServiceProvider x = new System.Security.Cryptography.MD5CryptoServiceProvider();
                byte[] bs = x.ComputeHash(hashv);
                System.Text.StringBuilder s = new System.Text.StringBuilder();
                foreach (byte b in bs)
                {
                    if (b < 16)
                        s.Append("0" + b.ToString("x"));
                    else
                        s.Append(b.ToString("x"));
                }
                return s.ToString();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Runs the stages in order on one transaction: delete changed rows, insert new rows, fetch
        /// object files, fetch drawings, rebuild dictionaries. Each stage runs only if the one
        /// before succeeded and no cancel was set. A failure shows a message and rolls back, and a
        /// cancel rolls back silently. Downloaded files stay on disk after a rollback. The window
        /// is closed at the end in every case.
        /// </summary>
        private void UpdateUserDataBase(UserAccout userAcc)
        {
            try
            {
                sq.sqlite_cmd = new System.Data.SQLite.SQLiteCommand();
                sq.sqlite_cmd.Connection = sq.sqlconn;

                // If the command or transaction cannot be created, the window closes and no stage
                // runs.
                sq.sqlite_trans = sq.sqlconn.BeginTransaction();
            }
            catch
            {
                Close();
                return;
            }



            if (!UsuniecieWpisw_Z_Bazy())
            {
                MessageBox.Show("Wystąpił błąd kasowania z bazy");
                try
                {
                    sq.sqlite_trans.Rollback();
                }
                catch { }
            }
            else if (sync_breake)
            {
                // Rollback errors are ignored because an abort from the close handlers has already
                // rolled the transaction back before this check sees sync_breake.
                try
                {
                    sq.sqlite_trans.Rollback();
                }
                catch { }
            }
            else if (!DodajWpisyDoBazy(ref progress))
            {
                MessageBox.Show("Wystąpił błąd wpisu do bazy");
                try
                {
                    sq.sqlite_trans.Rollback();
                }
                catch { }
            }
            else if (sync_breake)
            {
                try
                {
                    sq.sqlite_trans.Rollback();
                }
                catch { }
            }
            else if (!SciaganieDWG(ref progress, userAcc))
            {
                MessageBox.Show("Wystąpił błąd podczas pobierania plików.");
                try
                {
                    sq.sqlite_trans.Rollback();
                }
                catch { }
            }
            else if (sync_breake)
            {
                try
                {
                    sq.sqlite_trans.Rollback();
                }
                catch { }
            }
            else if (!SciaganieObrazkow(ref progress))
            {
                MessageBox.Show("Wystąpił błąd podczas pobierania plików.");
                try
                {
                    sq.sqlite_trans.Rollback();
                }
                catch { }

            }
            else
            {
                //Ustawienia językowe itd---------------------------------------
                CheckLanguageTypes_etc(userAcc);

                if (sync_breake)
                {
                    try
                    {
                        sq.sqlite_trans.Rollback();
                    }
                    catch { }
                }
                else
                {
                    WiadomoscBox wiad = new WiadomoscBox(this.tekstyopisow);
                    wiad.label1.Text = this.tekstyopisow.sync_Synchronizacja_zakończona_pomyślnie;
                    wiad.Anuluj.Visible = false;
                    wiad.ShowDialog();


                    // Success records the sync in the registry and the database, then marks the
                    // run finished and sets OK before Commit, so the closing handler does not
                    // prompt.
                    Rejestr rejestr = new Rejestr();
                    rejestr.SetSyncData();


                    DataBaseEdit dbEdit = new DataBaseEdit();
                    dbEdit.Sync_Set_DateTime(sq, ref userAcc);

                    SynchronizacjaZakonczona = true;
                    this.DialogResult = DialogResult.OK;
                    sq.sqlite_trans.Commit();
                }
            }
            Close();

        }
        /// <summary>
        /// Deletes the old rows of every header except the first: strings, tree nodes, links and
        /// drawings per header, then object rows and deleted objects over the whole list. Any
        /// exception returns false, which makes UpdateUserDataBase roll back.
        /// </summary>
        bool UsuniecieWpisw_Z_Bazy()
        {
            try
            {
                DataBaseEdit db = new DataBaseEdit();
                if (lista != null && lista.Count > 0)
                {
                    bool pierwsze = false;
                    foreach (object o in lista)
                    {
                        if (!pierwsze)
                        {
                            pierwsze = true;
                            continue;
                        }
                        DB_HeaderClass header = (DB_HeaderClass)o;//header
                        //Delete
                        db.DeleteStringFromDataBase(sq, header.objid, header.ArrLi_stringi, "kkp_string");
                        db.DeletFromTree(sq, header.objid, header.ArrLi_nody, "kkp_tree");
                        db.DeletFromobjLink(sq, header.objid, header.ArrLi_linki, "obj_obj_link");
                        db.DeletFromobjDrawing(sq, header.objid, header.ArrLi_drawing, "obj_obj_link");
                    }
                    db.DeletFromObj(sq, 0, lista, "kkp_obj");
                    db.Delete_ALL_DELETED(sq, 0, lista, "");

                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Replaces the dictionary tables with one set's data, clearing each table before filling
        /// it. Drawing types get their position 0, 1, 2 and so on as order. Drawing-type and
        /// platform names go into kkp_string under the key name, with their language id. Any
        /// exception returns false and leaves the remaining tables unfilled.
        /// </summary>
        bool DodajWpisyDoBazy_Dictonary(ref DB_Dictonary dictonary_object)
        {
            try
            {
                DataBaseEdit db = new DataBaseEdit();
                db.ClearTable(sq, "kkp_lang");
                foreach (object o in dictonary_object.arrl_langs)
                {

                    DB_Langs la = (DB_Langs)o;

                    Object[] values = {
                                             la.langid,
                                             la.name,
                                             la.abbr,
                                             la.priority
                                             };
                    db.InsertDataInTo_DataBase(values, "kkp_lang", sq);
                }
                db.ClearTable(sq, "kkp_type");
                foreach (object o in dictonary_object.arrl_types)
                {
                    DB_Types la = (DB_Types)o;

                    Object[] values = {
                                             la.typeid,
                                             la.typename,
                                             la.renderable,
                                             la.externals
                                             };
                    db.InsertDataInTo_DataBase(values, "kkp_type", sq);
                }
                db.ClearTable(sq, "obj_file_type");
                foreach (object o in dictonary_object.arrl_fileTypes)
                {
                    DB_fileTypes la = (DB_fileTypes)o;

                    // The extension is written into two columns.
                    Object[] values = {
                                             la.objid,
                                             la.extension,
                                             la.extension
                                             };
                    db.InsertDataInTo_DataBase(values, "obj_file_type", sq);
                }
                db.ClearTable(sq, "obj_drawing_type");
                int order = 0;
                foreach (Object o in dictonary_object.arrl_drawingTypes)
                {
                    DB_drawingTypes la = (DB_drawingTypes)o;

                    Object[] values = {
                                             la.objid,
                                             la.apiname,
                                             order.ToString()
                                             };
                    order++;
                    db.InsertDataInTo_DataBase(values, "obj_drawing_type", sq);

                    foreach (Object oo in la.name)
                    {
                        DB_drawingTypes_name de = (DB_drawingTypes_name)oo;
                        Object[] val = {
                                             de.langid,
                                             la.objid,
                                             "name",
                                             de.value

                                             };
                        db.InsertDataInTo_DataBase(val, "kkp_string", sq);
                    }
                }
                db.ClearTable(sq, "obj_drawing_platform");
                // Versions are cleared together with platforms, since each platform re-inserts its
                // own versions below.
                db.ClearTable(sq, "obj_drawing_platform_version");
                foreach (Object o in dictonary_object.arrl_drawingPlatforms)
                {
                    DB_drawingPlatforms la = (DB_drawingPlatforms)o;

                    Object[] values = {
                                            la.platformid,
                                            la.apiname
                                             };
                    db.InsertDataInTo_DataBase(values, "obj_drawing_platform", sq);

                    foreach (Object oo in la.versions)
                    {
                        DB_drawingPlatforms_versions de = (DB_drawingPlatforms_versions)oo;
                        Object[] val = {
                                             de.versionid,
                                             la.platformid,
                                             de.apiname,


                                             };
                        db.InsertDataInTo_DataBase(val, "obj_drawing_platform_version", sq);

                    }
                    foreach (Object oo in la.name)
                    {
                        DB_drawingPlatforms_name de = (DB_drawingPlatforms_name)oo;
                        Object[] val = {
                                             de.langid,
                                             la.platformid,
                                             "name",
                                             de.value

                                             };
                        db.InsertDataInTo_DataBase(val, "kkp_string", sq);

                    }


                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Inserts the new data: a sync-table update, the first header's first tree node, then
        /// strings, tree nodes, links and drawings for each header without a deletion time, and
        /// finally the object rows for the whole list. The overall bar steps once per header, which
        /// matches the maximum LogIn_Click set. Any exception returns false.
        /// </summary>
        bool DodajWpisyDoBazy(ref ProgressBar progress)
        {
            try
            {
                DataBaseEdit db = new DataBaseEdit();
                if (lista != null && lista.Count > 0)
                {
                    db.SyncGeneralTable(sq);
                    DateTime datte = new DateTime();
                    {
                        // The loop below also inserts this header's own nodes, after the single
                        // row InsertFirstNode adds.
                        DB_HeaderClass header = (DB_HeaderClass)lista[0];//header
                        InsertFirstNode(sq, header);
                    }
                    foreach (object o in lista)
                    {

                        DB_HeaderClass header = (DB_HeaderClass)o;//header


                        // Rows are inserted only for headers with no deletion time. kkp_obj is
                        // then filled once for the whole list after the loop.
                        if (header.DataTime_deleted == datte)
                        {
                            db.InsertStringInToDataBase(sq, header.objid, header.ArrLi_stringi, "kkp_string");
                            db.InsertDataInTree(sq, header.objid, header.ArrLi_nody, "kkp_tree");
                            db.InsertDataInLink(sq, header.objid, header.ArrLi_linki, "obj_obj_link");
                            db.InsertDataInDrawing(sq, header.objid, header.ArrLi_drawing, "---");
                        }
                        progress.PerformStep();
                    }
                    db.InsertDataInObj(sq, 0, lista, "kkp_obj");

                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Inserts one kkp_Tree row from the header's first node: its parent id, a null, the
        /// header's object id and 100, passed as parameters. An empty node list or a database error
        /// is ignored.
        /// </summary>
        void InsertFirstNode(SQL sq, DB_HeaderClass classa)
        {
            try
            {
                DB_Node node = (DB_Node)classa.ArrLi_nody[0];
                if (sq != null)
                {
                    sq.sqlite_cmd = sq.sqlconn.CreateCommand();
                    sq.sqlite_cmd.CommandText = "INSERT INTO kkp_Tree VALUES (@parentId,null,@objid,100);";
                    sq.sqlite_cmd.Parameters.AddWithValue("@parentId", node.parentId);
                    sq.sqlite_cmd.Parameters.AddWithValue("@objid", classa.objid);
                    sq.sqlite_cmd.ExecuteNonQuery();
                }
            }
            catch { }
        }

        /// <summary>
        /// With no open connection, the button only closes the window. During a sync it asks first;
        /// on OK it sets sync_breake, rolls back and marks the run finished so that FormClosing
        /// lets the window close. The running stage sees the flag at its next check.
        /// </summary>
        private void Sync_CloseForm_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            if (sq.sqlconn != null && sq.sqlconn.State == System.Data.ConnectionState.Open)
            {
                WiadomoscBox wiad = new WiadomoscBox(this.tekstyopisow);
                wiad.label1.Text = this.tekstyopisow.sync_Trwa_synchronizacja_baz_Chcesz_przerwać_ten_proces;
                if (wiad.ShowDialog() == DialogResult.OK)
                {
                    sync_breake = true;
                    try
                    {
                        sq.sqlite_trans.Rollback();
                    }
                    catch { }
                    SynchronizacjaZakonczona = true;
                    Close();
                }
            }
            else
            {
                Close();
            }

        }
        /// <summary>
        /// Moves the window to lokalizacja_okna, then regenerates the language file and applies
        /// captions to the controls from Lang\result.ini.
        /// </summary>
        private void Synchronizacja_Load(object sender, EventArgs e)
        {
            this.Location = this.lokalizacja_okna;
            Language lang = new Language();
            lang.GenerateFile();
            String path = "";
            Language.GetApplicationPaths("Lang", ref path);
            path = path + "result.ini";
            lang.Language_ZaladujKontrolki(path, this.Controls, true);
        }

        /// <summary>
        /// A close before the run is finished sets Cancel. If the connection is open, the user is
        /// asked; declining cancels the close, and accepting works like the Cancel button.
        /// </summary>
        private void Synchronizacja_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!this.SynchronizacjaZakonczona)
            {
                this.DialogResult = DialogResult.Cancel;
                if (sq.sqlconn != null && sq.sqlconn.State == System.Data.ConnectionState.Open)
                {
                    WiadomoscBox wiad = new WiadomoscBox(this.tekstyopisow);
                    wiad.label1.Text = this.tekstyopisow.sync_Trwa_synchronizacja_baz_Chcesz_przerwać_ten_proces;
                    if (wiad.ShowDialog() == DialogResult.OK)
                    {
                        sync_breake = true;
                        try
                        {
                            sq.sqlite_trans.Rollback();
                        }
                        catch { }
                        SynchronizacjaZakonczona = true;
                        Close();
                    }
                    else
                        e.Cancel = true;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Top-docked controls stack in reverse order of adding, so the account label added last
        /// sits at the top, followed by the current-file text, the per-file bar, the stage text and
        /// the overall bar. The Cancel button is also the AcceptButton, so pressing Enter triggers
        /// it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Synchronizacja));
            this.LoggedInServiceAss = new System.Windows.Forms.Label();
            this.progress = new System.Windows.Forms.ProgressBar();
            this.ProgressDesc = new System.Windows.Forms.Label();
            this.Sync_CloseForm = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.AktualnyProgress = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // LoggedInServiceAss
            // 
            this.LoggedInServiceAss.BackColor = System.Drawing.Color.WhiteSmoke;
            this.LoggedInServiceAss.Dock = System.Windows.Forms.DockStyle.Top;
            this.LoggedInServiceAss.Location = new System.Drawing.Point(10, 10);
            this.LoggedInServiceAss.Name = "LoggedInServiceAss";
            this.LoggedInServiceAss.Size = new System.Drawing.Size(324, 22);
            this.LoggedInServiceAss.TabIndex = 20;
            this.LoggedInServiceAss.Text = "Zalogowany jako: ";
            this.LoggedInServiceAss.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // progress
            // 
            this.progress.Dock = System.Windows.Forms.DockStyle.Top;
            this.progress.Location = new System.Drawing.Point(10, 93);
            this.progress.Name = "progress";
            this.progress.Size = new System.Drawing.Size(324, 17);
            this.progress.TabIndex = 24;
            // 
            // ProgressDesc
            // 
            this.ProgressDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.ProgressDesc.Location = new System.Drawing.Point(10, 71);
            this.ProgressDesc.Name = "ProgressDesc";
            this.ProgressDesc.Size = new System.Drawing.Size(324, 22);
            this.ProgressDesc.TabIndex = 25;
            this.ProgressDesc.Text = "Pobieranie plików z serwera...";
            this.ProgressDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Sync_CloseForm
            // 
            this.Sync_CloseForm.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Sync_CloseForm.Location = new System.Drawing.Point(135, 117);
            this.Sync_CloseForm.Name = "Sync_CloseForm";
            this.Sync_CloseForm.Size = new System.Drawing.Size(75, 23);
            this.Sync_CloseForm.TabIndex = 26;
            this.Sync_CloseForm.Text = "Anuluj";
            this.Sync_CloseForm.UseVisualStyleBackColor = true;
            this.Sync_CloseForm.Click += new System.EventHandler(this.Sync_CloseForm_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressBar1.Location = new System.Drawing.Point(10, 54);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(324, 17);
            this.progressBar1.TabIndex = 27;
            // 
            // AktualnyProgress
            // 
            this.AktualnyProgress.Dock = System.Windows.Forms.DockStyle.Top;
            this.AktualnyProgress.Location = new System.Drawing.Point(10, 32);
            this.AktualnyProgress.Name = "AktualnyProgress";
            this.AktualnyProgress.Size = new System.Drawing.Size(324, 22);
            this.AktualnyProgress.TabIndex = 28;
            this.AktualnyProgress.Text = "Aktualnie:";
            this.AktualnyProgress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Synchronizacja
            // 
            this.AcceptButton = this.Sync_CloseForm;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(344, 143);
            this.Controls.Add(this.progress);
            this.Controls.Add(this.ProgressDesc);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.AktualnyProgress);
            this.Controls.Add(this.Sync_CloseForm);
            this.Controls.Add(this.LoggedInServiceAss);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Synchronizacja";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SYMEZA Garbelio Assistant";
            this.Load += new System.EventHandler(this.Synchronizacja_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Synchronizacja_FormClosing);
            this.ResumeLayout(false);

        }
    }
}
