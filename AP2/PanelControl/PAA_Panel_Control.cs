/*
 * Builds the toolbar strip that chooses which library file the explorer and display panels show,
 * and which content language they use. It collects installed libraries from subkeys under the
 * registry key "DataBase" and from marker files holding "path;;;name" in a DataBase folder under
 * common application data. It drops entries whose file is gone, removes duplicate names and sorts
 * them with the web entry last, then rewrites both stores from that one list. It fills the combo
 * from the rewritten registry. Picking an item opens the file through SQL, hands the connection
 * and the UI texts to the panels, and stores the path as ProgramConfig "PathDB". The host must set
 * the panel properties and runningFromEXE before calling InicjalizacjaKomponentow. That method
 * loads the UI texts before filling the combo, because the combo fill reads the favourites and web
 * labels from those texts.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Drawing;
using ClassDefinition;
using MidaNo;
using AP2;
using Rejestr = MidaNo.Rejestr;

using Eksplorer;
using Wyswietlanie;
using System.ComponentModel;
using System.Drawing.Design;



namespace PanelControl {
    public partial class PAA_Panel_Control : UserControl {

        /// <summary>
        /// Recent-items panel set through PanelOstatnioUzywane; InicjalizacjaKomponentow calls into
        /// it with no null check, so the host has to assign it first.
        /// </summary>
        private OstatnioUzywane.PAA_Panel_OstatnioUzywane panel_ostatnio_uzywane;
        /// <summary>
        /// Explorer panel whose tabControl1 holds one tab per root tree of the open library; it is
        /// cleared and rebuilt each time a library is opened or the favourites view is shown.
        /// </summary>
        private Eksplorer.PanelExplorer panel_eksplorer;
        private Wyswietlanie.Panel_Wyswietlanie panel_wyswietlanie;
        /// <summary>
        /// Sync dialog from the last Synchronizuj run; it stays null until the first run, and
        /// comboBoxEx1_SelectedIndexChanged reads its logged-in user name to decide whether to show
        /// the sync wizard.
        /// </summary>
        private Synchronizacja sync;
        /// <summary>
        /// UI texts created in InicjalizacjaKomponentow and filled by Language_ZaladujMeldunki; the
        /// combo recognises its favourites and web items by comparing item text with ulubione and
        /// the sync label held here.
        /// </summary>
        public Multilangue tekstyopisow;
        /// <summary>
        /// Connection to the library now open; each successful open replaces it, and
        /// InicjalizacjaBaz passes it to both panels.
        /// </summary>
        public SQL sq;
        /// <summary>
        /// Set to sq after every successful open and before settings dialogs, so at those points
        /// both fields refer to the same SQL object.
        /// </summary>
        public SQL sq_small;
        /// <summary>
        /// Library file paths in the order the combo was filled; ListaBazDanychComboBox_Refresh
        /// pairs entry j with combo item j, and the favourites item added last has no path here.
        /// </summary>
        private ArrayList ListaFolderowBazDanych;
        /// <summary>
        /// Sorted DBItem list; the selection handler and Sprawdz_Czy_Biblioteka_Uzytkownika_Pusta
        /// index it by the combo's SelectedIndex, so its order has to match the combo's.
        /// </summary>
        private ArrayList InstaledDataBaseList;
        /// <summary>
        /// Text of the combo item whose library filled the explorer last; when the selection comes
        /// back to this text, the saved tabs are put back instead of reopening the file.
        /// </summary>
        public string Last_DataBaseComboBox_tekst = "";
        /// <summary>
        /// Explorer tabs saved when the favourites view replaces them, so ShowLastUsedDataBase can
        /// put them back when the user returns to the same library.
        /// </summary>
        private LastTabPage lastTabPages;
        /// <summary>
        /// Combo index handled last; -1 makes the next change count as new, and
        /// DataBaseComboBox_SelectedIndexChanged then also drops the saved tabs and the remembered
        /// text.
        /// </summary>
        private int iselItem = -1;
        /// <summary>
        /// Startup form created in the constructor and closed at the end of
        /// InicjalizacjaKomponentow; while it is visible, selecting the web item does not open the
        /// sync wizard.
        /// </summary>
        private StartUP ssup;
        public Label label;
        /// <summary>
        /// Full path of the open library file; Path_BazaDanychOBJ is derived from it as its folder
        /// plus "\objdata\", so "D:\lib\cat.db" gives "D:\lib\objdata\".
        /// </summary>
        public string Path_BazaDanych;
        public string Path_BazaDanychOBJ;
        /// <summary>
        /// Message texts added in a fixed order by Language_ZaladujMeldunki; Meldunek and
        /// CadNotRunMessage read them by position, and CadNotRunMessage reads position 5.
        /// </summary>
        private ArrayList TEKST_ListaMeldunkowa;
        private ArrayList nu_TEKST_OpisyKlawiszy;
        /// <summary>
        /// Set by the host before InicjalizacjaKomponentow; it is copied into the display panel's
        /// static field and into each settings dialog, and it decides whether the recent-items menu
        /// is translated.
        /// </summary>
        public bool runningFromEXE = false;
        /// <summary>
        /// Tray icon handed to the mail worker; the worker thread starts only when this is set.
        /// </summary>
        public NotifyIcon notifyIcon_test;
        /// <summary>
        /// Thread running Worker.DoWork; Ustawienia_Click stops it and starts a new one after
        /// settings are saved, so the new texts reach it.
        /// </summary>
        public Thread newThread;


        /// <summary>
        /// Import of the MCI string command call from winmm, used by the two tray helpers below
        /// with fixed command strings and no return buffer.
        /// </summary>
        [DllImport("winmm.dll")]

        static extern Int32 mciSendString(String Befehl, String buffer, Int32 bufferSize, IntPtr hwndCallback);


        //struktury
        private struct DBItem {
            /// <summary>
            /// Display name; it is also the sort key and the key ClearDuplicate compares.
            /// </summary>
            public string nazwa;
            /// <summary>
            /// Full path of the library file, not a directory: File.Exists and DriveInfo are
            /// applied to it.
            /// </summary>
            public string folder;
            /// <summary>
            /// Registry subkey name under "DataBase", also used as the marker file's name, which
            /// links the two stores.
            /// </summary>
            public string kod;
            /// <summary>
            /// Content language code stored under "Language"; entries read from marker files get
            /// "pl".
            /// </summary>
            public string jezyk;
            /// <summary>
            /// Source of the entry: 0 from the registry, 1 from a marker on a non-fixed drive, 2
            /// from a marker on a fixed drive whose file exists.
            /// </summary>
            public int typ;
        }
        /// <summary>
        /// Saved explorer tabs; as a struct field, lastTabPages starts with TabPages null, and the
        /// code treats null as "nothing saved".
        /// </summary>
        private struct LastTabPage {
            public ArrayList TabPages;
            public string lastName;
        }

        #region public properties

        #region panel powitalny
        /// <summary>
        /// Setting this replaces the startup form the constructor created; InicjalizacjaKomponentow
        /// closes whichever form is set.
        /// </summary>
        [
            Description("Wskaż panel powitalny"),
            DisplayName("Panel Powitalny"),
            Category("Appearance")
        ]
        public StartUP PanelPowitalny {
            set { ssup = value; }
            get { return ssup; }
        }
        #endregion
        #region panel eksplorer
        /// <summary>
        /// Must be set before InicjalizacjaKomponentow; almost every method here uses its
        /// tabControl1, trees and menus without a null check.
        /// </summary>
        [
            Description("Wskaż panel eksplorera drzewa."),
            Category("Appearance"),
            DisplayName("Panel Eksplorera")
        ]
        public Eksplorer.PanelExplorer PanelEksplorera {
            set {
                panel_eksplorer = value;
            }
            get {
                return panel_eksplorer;
            }
        }
        #endregion
        #region panel wyświetlanie
        /// <summary>
        /// Must be set before InicjalizacjaKomponentow; it receives the connection and texts in
        /// InicjalizacjaBaz and hosts the help, contact and company tabs.
        /// </summary>
        [
            Description("Wskaż panel Wyświetlania."),
            Category("Appearance"),
            DisplayName("Panel Wyświetlania")
        ]
        public Wyswietlanie.Panel_Wyswietlanie PanelWyswietlania {
            set { panel_wyswietlanie = value; }
            get { return panel_wyswietlanie; }
        }
        #endregion
        #region label informacyjny
        /// <summary>
        /// Label the host can hand in for preview; the shown code only stores it.
        /// </summary>
        [
            Category("Appearance"),
            Description("Panel label do podglądu"),
            DisplayName("InfoLabel_Test")
        ]
        public Label SetInfoLabel {
            set { label = value; }
            get { return label; }
        }
        #endregion
        #region panel ostatnio używane
        /// <summary>
        /// Assigning null is tolerated only by DataBaseComboBox_SelectedIndexChanged; the init path
        /// and the language reload dereference it.
        /// </summary>
        [
            Category("Appearance"),
            DisplayName("Panel Ostatnio używane"),
            Description("Wskaż panel Ostatnio Używane")
        ]
        public OstatnioUzywane.PAA_Panel_OstatnioUzywane PanelOstatnioUzywane {
            get { return panel_ostatnio_uzywane; }
            set { panel_ostatnio_uzywane = value; }
        }
        #endregion
        #region baza danych
        /// <summary>
        /// Exposes sq directly; assigning replaces the connection the other methods use, without
        /// passing it to the panels.
        /// </summary>
        [
            Description("Aktualna baza danych"),
            DisplayName("Baza danych"),
            Category("Appearance")
        ]
        public SQL DB_SQL {
            get { return sq; }
            set { sq = value; }
        }

        #endregion


        #endregion

        #region START
        /// <summary>
        /// Builds the designer controls and a default startup form; no registry scan or library
        /// open happens until InicjalizacjaKomponentow.
        /// </summary>
        public PAA_Panel_Control() {
            InitializeComponent();
            ssup = new StartUP();
        }
        /// <summary>
        /// The finalizer only asks the mail worker to stop; it runs when the garbage collector
        /// chooses, so hosts that need the thread gone sooner call KillWorkerTread.
        /// </summary>
        ~PAA_Panel_Control() {
            this.KillWorkerTread();
        }

        /// <summary>
        /// Starts the help file under the install folder through its shell association; there is no
        /// catch, so a failure to start leaves this handler with an exception.
        /// </summary>
        private void HELP_Click(object sender, EventArgs e) {
            string exe = MidaNo.Rejestr.ProgramInstallFolder;
            exe += "\\AppData\\Help\\AA_HELP.hlp";
            System.Diagnostics.Process.Start(exe);
        }

        #endregion
        
        #region tabpage ulubione
        /// <summary>
        /// Opens the library behind a favourites node; the TreeView comes in as sender, and the
        /// node's Tag holds the library path. It acts only when tabs were saved; with an empty
        /// saved set it makes the favourites labels editable.
        /// </summary>
        public void Show_Ulubione(object sender) {
            if (lastTabPages.TabPages != null) {
                if (lastTabPages.TabPages.Count > 0) {
                    TreeView tv = (TreeView)sender;
                    TreeNode tn = tv.SelectedNode;

                    // Nodes whose Name starts with "[" are skipped, so "[group]" does nothing
                    // while "125" goes on to open its library.
                    if (tn.Name.IndexOf("[")!=0)
                    {

                        string p = (string)tn.Tag;

                        // The explorer's FileExist decides between opening and the placeholder
                        // page, which also returns early.
                        bool wyswietl = panel_eksplorer.FileExist(p);
                        if (wyswietl) {
                            try {
                                // The same open sequence as the normal branch of
                                // DataBaseComboBox_SelectedIndexChanged: clear both panels,
                                // connect, set the language, rebuild, remember the path in
                                // ProgramConfig.
                                Path_BazaDanych = p;
                                panel_wyswietlanie.AddEmptyPage();
                                panel_eksplorer.tabControl1.TabPages.Clear();

                                sq = new SQL();
                                if (sq.ConnectDB(Path_BazaDanych)) {
                                    ConnectionState c = sq.sqlconn.State;

                                    if (c == ConnectionState.Open) {
                                        sq.SetObjectDataPath(Path_BazaDanych);
                                        UstawJezykBazy(Path_BazaDanych);
                                        this.Update();
                                        InicjalizacjaBaz();
                                        // Everything up to the last backslash plus "\objdata\":
                                        // "D:\lib\cat.db" becomes "D:\lib\objdata\".
                                        Path_BazaDanychOBJ = Path_BazaDanych.Substring(0, Path_BazaDanych.LastIndexOf('\\'));
                                        Path_BazaDanychOBJ += "\\objdata\\";
                                        Rejestr rejestr = new Rejestr();
                                        Microsoft.Win32.RegistryKey kk;
                                        kk = rejestr.GetKey("c", "ProgramConfig");
                                        rejestr.SetValue(kk, "PathDB", Path_BazaDanych);

                                        sq_small = sq;
                                        // The combo item is found by name with brackets and
                                        // parentheses removed from both sides, so "Tiles
                                        // [2010-05-01]" and "Tiles 2010-05-01" match; the first
                                        // item whose text contains the name wins.
                                        string nazwa = "";
                                        nazwa = this.PodajNazweBazyDanych(Path_BazaDanych);
                                        int jj = 0;

                                        string ncmp;
                                        foreach (MidaNo.ComboBoxExItem m in DataBaseComboBox.Items) {
                                            ncmp = m.Text.Replace("[", "");
                                            ncmp = ncmp.Replace("]", "");
                                            ncmp = ncmp.Replace("(", "");
                                            ncmp = ncmp.Replace(")", "");

                                            nazwa = nazwa.Replace("[", "");
                                            nazwa = nazwa.Replace("]", "");
                                            nazwa = nazwa.Replace("(", "");
                                            nazwa = nazwa.Replace(")", "");


                                            if (ncmp.IndexOf(nazwa) >= 0) {
                                                // iselItem is reset before setting SelectedIndex so
                                                // the change handlers treat it as a new pick; when
                                                // Path_BazaDanych already equals that item's listed
                                                // path, the normal branch skips reopening.
                                                iselItem = -1;
                                                DataBaseComboBox.SelectedIndex = jj;
                                                break;
                                            }
                                            jj++;
                                        }
                                        // Reselects the favourite's node by Name in the rebuilt
                                        // explorer.
                                        panel_eksplorer.SelectItem(tn.Name);
                                    }
                                } // if database was scuccessfully connected
                                else {

                                    // Connection failed: the explorer gets the single "missing
                                    // library" tab and the user is told which library to insert.
                                    noDataBaseTabPage(p);
                                }

                            } catch {
                                // Any failure while opening leaves the remembered text at the
                                // current combo text, so choosing the item again restores tabs
                                // instead of retrying.
                                Last_DataBaseComboBox_tekst = DataBaseComboBox.Text;
                            }

                        } //jak wyswietl
                        else {
                            noDataBaseTabPage(p);
                            return;
                        }
                    } // if node=[ 
                } /// jak lastTabPages
                else {
                    // No saved tabs to come back to, so the favourites tree is made editable
                    // instead.
                    panel_eksplorer.TR_View_Ulubione.LabelEdit = true;
                }
            }

        }
        #endregion

        #region synchronizacja

        /// <summary>
        /// Synchronises only while the web item is selected, recognised by its translated label
        /// inside the item text.
        /// </summary>
        private void SyncButton_Click(object sender, EventArgs e) {
            MidaNo.ComboBoxExItem a = (MidaNo.ComboBoxExItem)DataBaseComboBox.SelectedItem;
            if (a.Text.IndexOf(tekstyopisow.sync_Biblioteki_użytkowników_w_serwisie_wwwarchispacepl) >= 0) {
                Synchronizuj(false);
            }
        }

        /// <summary>
        /// Runs the sync dialog against the sync path from the registry by pointing sq at it for
        /// the duration, then restores the previous path. The dialog is centred on this control.
        /// For example, Location (0,40), size 821x33 and a 400x300 dialog give x = 0+410-200 = 210
        /// and y = 40+16-150 = -94.
        /// </summary>
        private void Synchronizuj(bool silent) {

            if (sq != null) {
                sync = new Synchronizacja(tekstyopisow);
                // Placeholder that GetSyncPath overwrites through the ref argument.
                string syncPath = " ";
                Rejestr rejestr = new Rejestr();
                rejestr.GetSyncPath(ref syncPath);
                string OldDBpath = sq.Path_BazaDanych;
                sq.Path_BazaDanych = syncPath;
                int localocationx, localocationy;
                localocationx = Location.X + Width / 2 - sync.Width / 2;
                localocationy = Location.Y + Height / 2 - sync.Height / 2;
                sync.lokalizacja_okna = new Point(localocationx, localocationy);
                // Both callers pass false, so the dialog is always interactive here.
                sync.LogIn_Click(silent);
                // Only a successful sync reloads the explorer and the combo; a cancelled one
                // leaves both untouched.
                if (sync.DialogResult == DialogResult.OK) {
                    InicjalizacjaBaz();
                    try {
                        // The first explorer tab's first control is taken as the tree, collapsed
                        // and focused; any failure here is swallowed so the combo reload below
                        // still runs.
                        panel_eksplorer.TR_View = (TreeView)panel_eksplorer.tabControl1.TabPages[0].Controls[0];
                        panel_eksplorer.TR_View.CollapseAll();
                        TreeNode tn = panel_eksplorer.TR_View.Nodes[0];
                        panel_wyswietlanie.TabControl_Haupt_SelectedIndexChanged_1(null, null);
                        panel_eksplorer.TR_View.Focus();

                    } catch {
                    }
                    ListaBazDanychComboBox_Wczytaj();
                    // The reload selects the library before relabelling it, so the Sync button
                    // is set again for the selected item, as at the start.
                    BibliotekiUzytkownikowWWWKlawiszOnOf(DataBaseComboBox);
                }
                // Puts back the library path swapped out above, whether or not the dialog ended
                // with OK.
                sq.Path_BazaDanych = OldDBpath;
            }//sq=null

        }
        /// <summary>
        /// Shows the sync wizard and stores the login. The password is stored only when "remember"
        /// is ticked; otherwise an empty password is written. Cancel clears the explorer and
        /// returns false, so the caller skips synchronising.
        /// </summary>
        private bool KreatorSynchronizacji_Pokaz() {
            KreatorSynchronizacji ks = new KreatorSynchronizacji();
            if (ks.ShowDialog() == DialogResult.OK) {
                Rejestr rej = new Rejestr();
                if (ks.remember) {
                    string login = ks.login;
                    string pass = ks.pass;
                    rej.SetLoginPassRejestr(ref pass, ref login, ks.remember);
                } else {
                    string login = ks.login;
                    string pass = "";
                    rej.SetLoginPassRejestr(ref pass, ref login, ks.remember);
                }
                return true;
            } else {
                panel_eksplorer.tabControl1.TabPages.Clear();
                return false;
            }
        }
        #endregion
        /// <summary>
        /// Collects registry entries whose file exists, as typ 0. The "Sync" subkey, in any letter
        /// case, needs only its file. With OS major version exactly 6, other entries also need a
        /// marker file of the same name and a fixed drive; any other major version skips those two
        /// checks.
        /// </summary>
        private void CzyszczenieRejestru(ref ArrayList InstaledDataBaseList) {
            Rejestr rej = new Rejestr();
            Microsoft.Win32.RegistryKey kk = rej.GetKey("c", "DataBase");

            if (kk != null) {
                string[] subkeys = kk.GetSubKeyNames();

                foreach (string key in subkeys) {
                    kk = rej.GetKey("c", "DataBase\\" + key);
                    if (kk != null) {
                       
                        string folder = (string)kk.GetValue("Path", "");
                        DBItem list_item;
                        list_item.folder = folder;
                        list_item.nazwa = (string)kk.GetValue("Name", "");
                        list_item.jezyk = (string)kk.GetValue("Language", "");
                        list_item.kod = key;
                        list_item.typ = 0;
                        // GetValue defaults to "", and File.Exists("") is false, so entries
                        // without a path are dropped here.
                        if (folder != null && File.Exists(folder)) {
                            if (string.Equals(list_item.kod, "Sync", StringComparison.OrdinalIgnoreCase)) {
                                InstaledDataBaseList.Add(list_item);
                            } else {

                                if (System.Environment.OSVersion.Version.Major == 6) {
                                    String markerPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\SYMEZA\\Archispace Assistant\\DataBase\\" + list_item.kod;
                                    if (File.Exists(markerPath)) {
                                        // Drive from the path's first character: "E:\lib\cat.db"
                                        // gives drive "E".
                                        DriveInfo di = new DriveInfo(folder.Substring(0, 1));
                                        if (di.DriveType == DriveType.Fixed) {
                                            InstaledDataBaseList.Add(list_item);
                                        }
                                    }
                                } else {
                                    InstaledDataBaseList.Add(list_item);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Adds an entry for each marker file in the DataBase folder, reading "path;;;name" from
        /// it; the folder is created when missing, and then nothing is added.
        /// </summary>
        private void CzyszczeniePliku(ref ArrayList InstaledDataBaseList) {

            string folder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\SYMEZA\\Archispace Assistant\\DataBase";
            DirectoryInfo di = new DirectoryInfo(folder);
            if (di.Exists) {

                FileInfo[] fi = di.GetFiles();

                foreach (FileInfo f in fi) {
                    StreamReader r = new StreamReader(f.FullName, Encoding.Default);
                    string a = r.ReadToEnd();
                    r.Close();
                    string[] sepstr = { ";;;" };
                    // "D:\lib\cat.db;;;Tiles" splits into b[0] "D:\lib\cat.db" and b[1] "Tiles";
                    // b[1] is read without a length check, so a marker needs both parts.
                    string[] b = a.Split(sepstr, StringSplitOptions.RemoveEmptyEntries);
                    DriveInfo drive = new DriveInfo(b[0].Substring(0, 1));
                    DBItem list_item;
                    list_item.nazwa = b[1].Trim();
                    list_item.folder = b[0].Trim();
                    // The marker's file name becomes kod, so UpdateDataBaseList later writes a
                    // registry subkey with the same name.
                    list_item.kod = f.Name;
                    list_item.jezyk = "pl";
                    list_item.typ = 1;

                    // On a fixed drive a marker whose file is gone is deleted and the entry
                    // dropped; otherwise it is kept as typ 2. Markers on removable, optical or
                    // network drives are kept even when the file is unreachable, so a library on a
                    // missing disc stays listed.
                    if (drive.DriveType == DriveType.Fixed) //fixed HDD
                    {
                        if (!File.Exists(b[0])) {
                            try {
                                File.Delete(f.FullName);
                            } catch {
                            }
                        } else {
                            list_item.typ = 2;
                            InstaledDataBaseList.Add(list_item);
                        }
                    } else {
                        InstaledDataBaseList.Add(list_item);
                    }
                }
            } // exist
            else {
                try {
                    Directory.CreateDirectory(folder);
                } catch {
                }
            }
        }
        /// <summary>
        /// Linear search by exact name; the first match wins, and with no match it returns a
        /// default DBItem whose string fields are null.
        /// </summary>
        private DBItem GetDBItemfromName(string name, ref ArrayList InstaledDataBaseList) {
            DBItem result = new DBItem();
            foreach (object o in InstaledDataBaseList) {
                DBItem ff = (DBItem)o;
                if (ff.nazwa.Equals(name)) {
                    result = ff;
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// Sorts entries by name with ArrayList.Sort's default string comparison, then rebuilds the
        /// list by looking each name up in a copy. Entries with an empty name are left out.
        /// </summary>
        private void SortItems(ref ArrayList InstaledDataBaseList) {
            ArrayList sortitemlist = new ArrayList();
            ArrayList cloneitemlist = new ArrayList();
            DBItem SyncItem = new DBItem();
            bool jestSync = false;
            for (int i = 0; i < InstaledDataBaseList.Count; i++) {
                DBItem dbitem = (DBItem)InstaledDataBaseList[i];

                // The entry with the fixed web name is held back from the sort and appended last,
                // when there is one.
                if (dbitem.nazwa != "Archispace - web")
                    sortitemlist.Add(dbitem.nazwa);
                else {
                    SyncItem = (DBItem)InstaledDataBaseList[i];
                    jestSync = true;
                }
                
                cloneitemlist.Add(dbitem);
            }
            // Only names are sorted; each item is found again by name afterwards, so items with
            // equal names all come back as the first of them.
            sortitemlist.Sort();
            InstaledDataBaseList.Clear();

            foreach (object o in sortitemlist) {
                string nazwa = (string)o;
                DBItem ff = GetDBItemfromName(nazwa, ref cloneitemlist);
                // Drops entries whose name is empty; a lookup always finds a match because every
                // name came from the same copy.
                if (ff.nazwa != "")
                    InstaledDataBaseList.Add(ff);

            }
            if (jestSync)
                InstaledDataBaseList.Add(SyncItem);
        }

        /// <summary>
        /// Reconciles and persists the collected list: duplicates removed, sorted, then every
        /// marker file and every registry subkey under "DataBase" deleted and rewritten from the
        /// list. After it returns, both stores hold exactly these entries.
        /// </summary>
        private void UpdateDataBaseList(ref ArrayList InstaledDataBaseList) {

            for (int i = 0; i < InstaledDataBaseList.Count; i++) {
                DBItem dbitem = (DBItem)InstaledDataBaseList[i];
                // Keeps the first entry for each name: [A,B,A,C,A] becomes [A,B,C] after i = 0.
                ClearDuplicate(ref InstaledDataBaseList, i + 1, dbitem.nazwa);
            }
            SortItems(ref InstaledDataBaseList);

            string folder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\SYMEZA\\Archispace Assistant\\DataBase";
            DirectoryInfo di = new DirectoryInfo(folder);
            // Marker files that can't be listed or deleted are skipped silently; the rewrite below
            // overwrites files with the same name.
            try {
                FileInfo[] fi = di.GetFiles();

                foreach (FileInfo f in fi) {
                    File.Delete(f.FullName);
                }
            } catch {
            }

            Rejestr rejestr = new Rejestr();
            try {
                // Each entry is deleted through the key it is read and rewritten with, so no
                // cached handle of a deleted entry is reused below (Mono's registry keeps them).
                Microsoft.Win32.RegistryKey baza = rejestr.GetKey("c", "DataBase");
                foreach (string kod in baza.GetSubKeyNames()) {
                    baza.DeleteSubKeyTree(kod);
                }

            } catch {
            }
            // Each marker is rewritten in UTF-8 as "path;;;name", and the registry gets Path, Name
            // and Language under the same kod; entries with a null kod are written to neither
            // store.
            foreach (DBItem a in InstaledDataBaseList) {

                if (a.kod != null) {
                    string markerPath = folder + "\\" + a.kod;
                    File.WriteAllText(markerPath, a.folder + ";;;" + a.nazwa, Encoding.UTF8);

                    Microsoft.Win32.RegistryKey kk = rejestr.GetKey("c", "DataBase\\" + a.kod);
                    rejestr.SetValue(kk, "Path", a.folder);
                    rejestr.SetValue(kk, "Name", a.nazwa);
                    rejestr.SetValue(kk, "Language", a.jezyk);
                }
            }
        }
        /// <summary>
        /// Removes every entry from start_from onward whose name equals searchString. After each
        /// removal j is set back so the next pass starts again at start_from. For example, start 1
        /// on [A,A,B,A] removes index 1, restarts and then removes the last A, leaving [A,B].
        /// </summary>
        private void ClearDuplicate(ref ArrayList InstaledDataBaseList, int start_from, string searchString) {
            for (int j = start_from; j < InstaledDataBaseList.Count; j++) {
                DBItem dbitem2 = (DBItem)InstaledDataBaseList[j];
                if (searchString == dbitem2.nazwa) {
                    InstaledDataBaseList.RemoveAt(j);
                    j = start_from - 1;
                }
            }
        }
        
        /// <summary>
        /// Registry entries are collected before marker entries; since ClearDuplicate keeps the
        /// earliest, a registry entry wins over a marker entry with the same name.
        /// </summary>
        public void ScanRegistryForProducerCatalog() {
            //bazy zainstalowane
            InstaledDataBaseList = new ArrayList();
            this.CzyszczenieRejestru(ref InstaledDataBaseList);
            this.CzyszczeniePliku(ref InstaledDataBaseList);
            this.UpdateDataBaseList(ref InstaledDataBaseList);




        }
        public void InicjalizacjaKomponentow() {
            // The host has set runningFromEXE by now; the display panel reads it from here on.
            Wyswietlanie.Panel_Wyswietlanie.runningFromEXE = runningFromEXE;
            try {
                this.ScanRegistryForProducerCatalog();
                
                #region inicjalizacja zmiennych

                // The text object has to exist before LadowanieJezykaAplikacji fills it and before
                // the combo fill reads its favourites and web labels.
                tekstyopisow = new Multilangue();
                // Empties the application's Temp folder before anything writes there in this
                // session.
                KasowanieTempa();
                LadowanieJezykaAplikacji(true);
                ListaBazDanychComboBox_Wczytaj();
                #region news
                // Needs the texts and the combo items, so it runs after both are loaded.
                try {
                    CheckNews();
                } catch { }
                #endregion
                // The favourites tab wraps the explorer's favourites tree;
                // DataBaseComboBox_SelectedIndexChanged shows this tab when the favourites item is
                // chosen.
                panel_eksplorer.TabPage_ULUBIONE = new TabPage();
                panel_eksplorer.TabPage_ULUBIONE.Controls.Add(panel_eksplorer.TR_View_Ulubione);

                #endregion
                //AutoCAD checking

                AcadChecker.AcadChecker aCadChecker = new AcadChecker.AcadChecker();
                // When the checker reports new programs, the startup form is closed and the
                // integrator executable under the install folder is started; initialisation then
                // carries on.
                if (aCadChecker.InstaledNewPrograms()) {
                    ssup.Close();
                    String exe = MidaNo.Rejestr.ProgramInstallFolder;
                    exe += "\\SYMEZA Integrator.exe";
                    System.Diagnostics.Process.Start(exe);
                }
                ssup.Close();
                // Recent items are read after the combo is filled and the first library opened.
                panel_ostatnio_uzywane.OstatnioUzywaneOdczyt();
                // Sets the Sync button and help tab for whichever item the combo fill selected.
                BibliotekiUzytkownikowWWWKlawiszOnOf(DataBaseComboBox);
                AskForUpdate();
            } catch (Exception) {
            }
            // Any exception above ends the remaining init steps silently, but the mail worker
            // still starts when a tray icon was given.
            if (notifyIcon_test != null) {
                newThread = new Thread(new ParameterizedThreadStart(Worker.DoWork));
                Thread_Poczta p = new Thread_Poczta();
                p.ikona = notifyIcon_test;
                p.tekstopisow = tekstyopisow;
                newThread.Start(p);
            }


        }

        private void AskForUpdate() {

            try {
                Rejestr rejestr = new Rejestr();
                string asseblyInfo = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.MinorRevision.ToString();
                // The non-short-circuit | evaluates both sides; the result is the same as with ||.
                if (rejestr.Program_Language == "--" | rejestr.Program_Language == "") {
                    rejestr.Program_Language = System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
                }
                rejestr.Version = asseblyInfo;
                // Raises the last-update version to the running one when it is lower;
                // Convert.ToInt32 throws on a non-numeric value, and the outer catch ends the
                // method.
                if (Convert.ToInt32(rejestr.AppVersionLastActualisation) < Convert.ToInt32(rejestr.Version)) {
                    rejestr.AppVersionLastActualisation = rejestr.Version;
                }
                UpdateCheck uc;
                string temp;
                try {
                    uc = new UpdateCheck();
                    // The update check needs the parent as a Form; when the parent is not a Form,
                    // the cast throws and no check starts.
                    uc.forma = (Form)this.Parent;
                    temp = "";
                    Language.GetApplicationPaths("TEMP", ref temp);
                    temp += "download.txt";
                    // The update response is written to download.txt in the temp path, and the
                    // query carries the registry sub-version and the version stored above.
                    uc.CreateUpdateThread(Rejestr.AdresSerwisu("http://updates.example/pf/update.php?CD=" + rejestr.SubVersion + "&app=AA&ver=" + rejestr.Version), temp, false);

                } catch {
                }
            } catch {
            }

        }

        /// <summary>
        /// Creates APP\Temp or deletes the files directly in it; subfolders are left alone, and the
        /// first file that fails to delete stops the rest without a message.
        /// </summary>
        private void KasowanieTempa()//kasowanie zawartości plików temp
        {
            try {
                string pathtemp = "";
                Language.GetApplicationPaths("APP", ref pathtemp);
                pathtemp += "Temp";
                if (!Directory.Exists(pathtemp)) {
                    Directory.CreateDirectory(pathtemp);
                } else {
                    DirectoryInfo di = new DirectoryInfo(pathtemp);
                    FileInfo[] fi = di.GetFiles();
                    foreach (FileInfo f in fi) {
                        File.Delete(f.FullName);
                    }
                }
            } catch {
            }
        }
        /// <summary>
        /// MCI command opening the CD drive door; the result code is not read.
        /// </summary>
        private void SchubladeÖffnen() {
            mciSendString("set CDAudio door open", null, 127, IntPtr.Zero);
        }
        /// <summary>
        /// MCI command closing the CD drive door; the result code is not read.
        /// </summary>
        private void SchubladeSchließen() {
            mciSendString("set CDAudio door closed", null, 127, IntPtr.Zero);
        }

        /// <summary>
        /// Refills the library combo from the registry and selects the last-used library. The
        /// selection handler is detached during the fill so adding items opens nothing. It is
        /// reattached before the fallback selection at the end, so that selection does open a
        /// library.
        /// </summary>
        public void ListaBazDanychComboBox_Wczytaj() {
            this.DataBaseComboBox.BeginUpdate();
            DataBaseComboBox.Items.Clear();
            this.DataBaseComboBox.SelectedIndexChanged -= new System.EventHandler(this.DataBaseComboBox_SelectedIndexChanged);

            ListaFolderowBazDanych = new System.Collections.ArrayList();
            string defaultValue = "SYMEZA";
            Rejestr rejestr = new Rejestr();
            Microsoft.Win32.RegistryKey kk = rejestr.GetKey("c", "ProgramConfig");

            // "-1" when no library was used yet; the IndexOf below then finds nothing, and the
            // fallback picks item 0.
            string LastDatabase = (string)kk.GetValue("PathDB", "-1");

            //bazy zainstalowane
            kk = rejestr.GetKey("c", "DataBase");

            string[] subkeys = kk.GetSubKeyNames();

            this.InstaledDataBaseList = new System.Collections.ArrayList();

            foreach (string s in subkeys) {
                kk = rejestr.GetKey("c", "DataBase\\" + s);
                string folder = (string)kk.GetValue("Path", "");
                DBItem list_item;
                list_item.folder = folder;
                list_item.nazwa = (string)kk.GetValue("Name", "");
                list_item.jezyk = (string)kk.GetValue("Language", "");
                list_item.kod = s;
                list_item.typ = 0;
                InstaledDataBaseList.Add(list_item);
            }

            SortItems(ref InstaledDataBaseList);


            foreach (DBItem dbitem in InstaledDataBaseList) {
                DriveInfo drive = new DriveInfo(dbitem.folder.Substring(0, 1));

                // Every sorted entry's path is added here, but a combo item only when its marker
                // file exists.
                ListaFolderowBazDanych.Add(dbitem.folder);

                try {
                    string markerPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\SYMEZA\\Archispace Assistant\\DataBase\\" + dbitem.kod;

                    if (File.Exists(markerPath)) {

                        int DiskIcon = PodajIkoneDysku(dbitem.folder);
                        string atext = File.ReadAllText(markerPath, System.Text.Encoding.Default);
                        // The label is the marker text after the separator:
                        // "D:\lib\cat.db;;;Tiles" gives "Tiles".
                        string finaltext = atext.Remove(0, atext.IndexOf(";;;") + 3);
                        MidaNo.ComboBoxExItem combItem = new MidaNo.ComboBoxExItem(finaltext , DiskIcon);
                        DataBaseComboBox.Items.Add(combItem);
                    }
                } catch { }
            }

            DataBaseComboBox.Text = defaultValue;

            string tempLastDataPath = "";
            #region automatic selection
            try {
                // A NewDB.Catalog file overrides the last-used path once: the part of its first
                // line before ";;;" is used, and the file is deleted.
                tempLastDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\SYMEZA\\Archispace Assistant\\NewDB.Catalog";

                FileInfo fileinf = new FileInfo(tempLastDataPath);
                if (fileinf.Exists) {
                    String[] temptext = File.ReadAllLines(tempLastDataPath, Encoding.Default);
                    LastDatabase = temptext[0].Substring(0, temptext[0].IndexOf(";;;"));
                    File.Delete(tempLastDataPath);
                }
            } catch { }
            #endregion
            int SelectionIndex = ListaFolderowBazDanych.IndexOf(LastDatabase);
            // Selects the last-used library only when its index also exists among the combo items;
            // the remembered text makes a later return to it restore tabs.
            if (SelectionIndex >= 0 & DataBaseComboBox.Items.Count > SelectionIndex) {
                DataBaseComboBox.SelectedIndex = SelectionIndex;
                DataBaseComboBox.Invalidate();
                Last_DataBaseComboBox_tekst = DataBaseComboBox.Text;
            }
            #region tworzenie elementu combo
            // With no items at all, the last-used path from ProgramConfig becomes a single item,
            // named from the file with the unknown-drive icon; paths of two characters or fewer
            // are ignored.
            if (DataBaseComboBox.Items.Count == 0) {
                kk = rejestr.GetKey("c", "ProgramConfig");
                String DB_LastPath = (string)kk.GetValue("PathDB", "");
                if (DB_LastPath.Length > 2) {
                    ListaFolderowBazDanych.Add(DB_LastPath);
                    defaultValue = this.PodajNazweBazyDanych(DB_LastPath);

                    MidaNo.ComboBoxExItem combItem2 = new MidaNo.ComboBoxExItem(defaultValue , 0);
                    DataBaseComboBox.Items.Add(combItem2);
                    DataBaseComboBox.Text = defaultValue;
                }
            }
            #endregion

            // The favourites item is always appended last, with icon 6 from the drive icon list.
            MidaNo.ComboBoxExItem combItem3 = new MidaNo.ComboBoxExItem(tekstyopisow.ulubione, 6);
            DataBaseComboBox.Items.Add(combItem3);
            foreach (MidaNo.ComboBoxExItem ccb in DataBaseComboBox.Items) {
                // The web entry is relabelled with the translated label, which the Sync button
                // logic and SyncButton_Click search for; only the first match is changed.
                if (ccb.Text.IndexOf("Archispace - web") >= 0) {
                    ccb.Text = tekstyopisow.sync_Biblioteki_użytkowników_w_serwisie_wwwarchispacepl;
                    break;
                }
            }



            // Widens the drop-down when a label is at least as wide as the current width: 591
            // against a 640-pixel label becomes 710; each wider label raises it again.
            Graphics g = DataBaseComboBox.CreateGraphics();
            int dropDownWidth = DataBaseComboBox.DropDownWidth;

            foreach (MidaNo.ComboBoxExItem comitem in DataBaseComboBox.Items) {
                SizeF textSize = g.MeasureString(comitem.Text, this.Font);
                if (textSize.Width >= dropDownWidth) {
                    dropDownWidth = (int)textSize.Width + 70;
                }
            }
            if (dropDownWidth != DataBaseComboBox.DropDownWidth) {
                DataBaseComboBox.DropDownWidth = dropDownWidth;
            }

            // Reattached before the fallback below, so selecting item 0 when nothing matched opens
            // that library.
            this.DataBaseComboBox.SelectedIndexChanged += new System.EventHandler(this.DataBaseComboBox_SelectedIndexChanged);
            if (DataBaseComboBox.SelectedIndex < 0 && DataBaseComboBox.Items.Count > 0) {
                DataBaseComboBox.SelectedIndex = 0;
            }
            DataBaseComboBox.EndUpdate();
            DataBaseComboBox.Invalidate();

        }
        /// <summary>
        /// Reads the name and creation date through a password-protected connection; the date keeps
        /// the part before the first space, "2010-05-01 00:00:00" giving "2010-05-01". Any failure
        /// sets both to " --- " and shows the error titled "P3".
        /// </summary>
        private void DB_GetCreationTimeGetName(string DB_path, ref string creationtime, ref string name) {
            try {
                SQL sq3 = new SQL();

                SQLiteConnection dbConnection3 = new SQLiteConnection(string.Format("Data Source={0};New=False;Version=3", DB_path));
                dbConnection3.SetPassword(sq3.GetHaslo(DB_path));
                dbConnection3.Open();
                DataTable dt1 = new DataTable();
                sq3.GetDataBaseInfo(ref dt1, dbConnection3);

                string creadate = dt1.Rows[0]["db_creadate"].ToString();
                creationtime = creadate.Substring(0, creadate.IndexOf(" "));
                // That exact stored date is shown as " --- ".
                if (creationtime == "2008-01-01") {
                    creationtime = " --- ";
                }
                name = dt1.Rows[0]["db_name"].ToString();

            } catch (Exception Ex) {
                name = " --- ";
                creationtime = " --- ";
                MessageBox.Show(Ex.Message, "P3");
            }
        }
        /// <summary>
        /// Returns the DyskiIkony index for the drive of a path: 1 fixed, 2 removable, 3 network, 4
        /// CD, 0 otherwise, from the drive that holds the path's root: "D:\lib\cat.db" gives "D:\".
        /// </summary>
        private int PodajIkoneDysku(string DB_path) {
            int k = 0;
            DriveInfo drive = new DriveInfo(Path.GetPathRoot(DB_path));
            switch (drive.DriveType) {
                case DriveType.Fixed:
                    k = 1;
                    break;
                case DriveType.Removable:
                    k = 2;

                    break;
                case DriveType.Network:
                    k = 3;

                    break;
                case DriveType.CDRom:
                    k = 4;

                    break;
                default:
                    k = 0;
                    break;
            }

            return k;
        }
        /// <summary>
        /// Label for a library file: name from column 0 and date from column 4 by position, "Tiles"
        /// and "2010-05-01 12:00" giving "Tiles [2010-05-01]". On any failure it returns a fixed
        /// prefix followed by the path, which matches no file-based label.
        /// </summary>
        private string PodajNazweBazyDanych(String DB_path) {
            try {
                ////pobranie nazwy bazy danych
                SQL sq3 = new SQL();
                SQLiteConnection dbConnection3 = new SQLiteConnection(string.Format("Data Source={0};New=False;Version=3", DB_path));
                dbConnection3.SetPassword(sq3.GetHaslo(DB_path));
                dbConnection3.Open();
                DataTable dt1 = new DataTable();
                sq3.GetDataBaseInfo(ref dt1, dbConnection3);
                string name = dt1.Rows[0][0].ToString();
                string creadate = dt1.Rows[0][4].ToString();
                creadate = creadate.Substring(0, creadate.IndexOf(" "));
                return name + " [" + creadate + "]";

            } catch {
                return "SYMEZA :" + DB_path;
            }
        }
        /// <summary>
        /// True means "treat as empty". It returns false only when the selected entry's file
        /// exists, is non-empty and opens, and either table kkp_string has rows or a password is
        /// stored. Any exception counts as empty.
        /// </summary>
        private bool Sprawdz_Czy_Biblioteka_Uzytkownika_Pusta() {
            try {
                Rejestr rejestr = new Rejestr();
                // The entry is picked from the sorted list by combo position, as the combo is filled.
                string folder = ((DBItem)InstaledDataBaseList[this.DataBaseComboBox.SelectedIndex]).folder;

                if (folder.Length > 0) {
                    FileInfo fi = new FileInfo(folder);

                    bool ok = false;
                    if (fi.Exists && fi.Length > 0) {
                        ok = true;
                    }
                    if (ok) {
                        SQL sq2 = new SQL();
                        if (sq2.ConnectDB(folder)) {
                            sq2.sqlite_cmd = new SQLiteCommand();

                            sq2.sqlite_cmd.Connection = sq2.sqlconn;
                            System.Data.DataTable dt2 = new DataTable();

                            string sqlString = "SELECT * FROM kkp_string";
                            SQLiteDataAdapter adapter2 = new SQLiteDataAdapter(sqlString, sq2.sqlconn);
                            adapter2.Fill(dt2);
                            sq2.DisconnectDB();
                            string pass = "";
                            string login = "";
                            rejestr.GetLoginPassRejestr(ref pass, ref login);
                            // Both sides of the | are evaluated; one is enough to count the
                            // library as not empty.
                            if (dt2.Rows.Count > 0 | pass != "") {
                                return false;
                            }

                        }
                    }

                }


                return true;
            } catch {
                return true;
            }

        }
        /// <summary>
        /// Runs once per news flag: shows the what's-new dialog, and when the combo holds exactly
        /// two items (one besides favourites) opens settings on tab 1. It then marks the news as
        /// seen, even when the dialog part threw.
        /// </summary>
        private void CheckNews() {
            MidaNo.Rejestr rejestr = new Rejestr();

            if (!rejestr.GetNewsViewed()) {
                MidaNo.CoNowego con = new CoNowego(tekstyopisow.sync_co_nowego_w_tej_wersji_programu);
                con.ShowDialog();
                if (DataBaseComboBox.Items.Count == 2) {
                    Ustawienia u = new Ustawienia();
                    u.runningFromEXE = runningFromEXE;
                    u.selectedTab = 1;

                    if (sq != null) {
                        u.Path_BazaDanych = Path_BazaDanych;
                    }

                    u.tekstyopisow = tekstyopisow;
                    u.local_Path_BazaDanych = Path_BazaDanych;
                    sq_small = sq;
                    u.ShowDialog();
                }
            }
            rejestr.SetNewsViewed();
        }
        /// <summary>
        /// Enables Sync only when the selected item's text contains the web label, and in that case
        /// adds the help tab keyed "Pomoc" if the display panel doesn't have one yet.
        /// </summary>
        private void BibliotekiUzytkownikowWWWKlawiszOnOf(object sender) {
            ComboBoxEx combo2 = (ComboBoxEx)sender;
            if (combo2 != null) {
                ComboBoxExItem cc = (ComboBoxExItem)combo2.Items[combo2.SelectedIndex];

                if (cc.Text.IndexOf(tekstyopisow.sync_Biblioteki_użytkowników_w_serwisie_wwwarchispacepl) >= 0) {
                    TabPage tab = new TabPage();
                    panel_wyswietlanie.CreateTabPage_Pomoc(ref tab);
                    if (panel_wyswietlanie.TabControl_Haupt.TabPages.IndexOfKey("Pomoc") < 0) {
                        panel_wyswietlanie.TabControl_Haupt.TabPages.Add(tab);
                    }
                    SyncButton.Enabled = true;
                } else {
                    SyncButton.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Designer-attached handler; it is attached before DataBaseComboBox_SelectedIndexChanged,
        /// so it runs first. It calls that method itself and sets iselItem, and the direct call
        /// that follows then finds nothing new. Any exception is swallowed.
        /// </summary>
        private void comboBoxEx1_SelectedIndexChanged(object sender, EventArgs e) {
            try {

                BibliotekiUzytkownikowWWWKlawiszOnOf(sender);
                ComboBoxEx combo = (ComboBoxEx)sender;
                // Only for the web item and after the startup form has closed: the contact and
                // company tabs are dropped, and an empty library with no logged-in sync user
                // offers the wizard, then syncs.
                if (SyncButton.Enabled && !ssup.Visible) {
                    panel_wyswietlanie.TabKontakt = null;
                    panel_wyswietlanie.TabPaege_OFirmie = null;

                    if (Sprawdz_Czy_Biblioteka_Uzytkownika_Pusta()) {
                        if (sync != null) {
                            // Null and empty user names are both treated as not logged in.
                            if ((sync.userAcc.name == "" | sync.userAcc.name == null) == true) {
                                if (KreatorSynchronizacji_Pokaz()) {
                                    this.Synchronizuj(false);
                                }
                            }
                        } else {
                            if (KreatorSynchronizacji_Pokaz()) {
                                this.Synchronizuj(false);
                            }
                        }
                    }

                    TabPage tab = new TabPage();
                    panel_wyswietlanie.CreateTabPage_Pomoc(ref tab);

                    if (panel_wyswietlanie.TabControl_Haupt.TabPages.IndexOfKey("Pomoc") < 0) {
                        panel_wyswietlanie.TabControl_Haupt.TabPages.Add(tab);
                    }
                }
                // Opens only when the index differs from the one handled last, so repeated events
                // for the same item don't reload the library.
                if (combo.SelectedIndex != iselItem) {


                    DataBaseComboBox_SelectedIndexChanged(null, null);

                    iselItem = combo.SelectedIndex;
                    panel_wyswietlanie.TabKontakt = null;
                    // Opening the library emptied the pane, so the help tab is added again, as at the start.
                    BibliotekiUzytkownikowWWWKlawiszOnOf(sender);

                }
                // Refreshes the display pane for its current tab after any of the branches above.
                panel_wyswietlanie.TabControl_Haupt_SelectedIndexChanged_1(null, null);
            } catch {
            }
        }
        public void PrzelaczBaze() {
        }

        /// <summary>
        /// Three cases by the selected text. The favourites item swaps the explorer tabs for the
        /// favourites tab. The text of the library loaded last puts its saved tabs back. Anything
        /// else opens the library at that combo index. When iselItem is -1, the saved tabs and the
        /// remembered text are dropped first, so only the first and third cases can apply.
        /// </summary>
        public void DataBaseComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            if (iselItem < 0) {
                if (lastTabPages.TabPages != null) {
                    lastTabPages.TabPages.Clear();
                    lastTabPages.TabPages = null;
                }

                this.Last_DataBaseComboBox_tekst = "";
            }

            if (iselItem != DataBaseComboBox.SelectedIndex) {
                #region Ulubione
                // Matched by translated text, which is why Ustawienia_Click relabels the
                // favourites item when the language changes.
                if (tekstyopisow.ulubione == DataBaseComboBox.Text) {
                    #region Ulubione
                    ListaBazDanychComboBox_Refresh();
                    combo_Flags_ON_OFF = false;
                    int index = -1;
                    // With no favourites tab, index stays 0 and the block below is skipped, so
                    // nothing changes.
                    if (panel_eksplorer.TabPage_ULUBIONE == null) {
                        index = 0;
                    } else {
                        index = panel_eksplorer.tabControl1.TabPages.IndexOf(panel_eksplorer.TabPage_ULUBIONE);
                    }

                    // Only when the favourites tab is not showing yet; choosing favourites again
                    // keeps the tabs saved the first time.
                    if (index < 0) {
                        lastTabPages = new LastTabPage();
                        lastTabPages.TabPages = new ArrayList();

                        foreach (TabPage tab in panel_eksplorer.tabControl1.TabPages) {
                            tab.ImageIndex = 0;

                            lastTabPages.TabPages.Add(tab);
                        }


                        if (panel_eksplorer.tabControl1.SelectedTab != null) {
                            lastTabPages.lastName = panel_eksplorer.tabControl1.SelectedTab.Text;
                        }

                        panel_eksplorer.tabControl1.TabPages.Clear();




                        panel_eksplorer.TabPage_ULUBIONE.Text = tekstyopisow.ulubione;
                        panel_eksplorer.TabPage_ULUBIONE.BackColor = Color.WhiteSmoke;

                        panel_eksplorer.tabControl1.TabPages.Add(panel_eksplorer.TabPage_ULUBIONE);
                        panel_eksplorer.tabControl1.SelectedTab = panel_eksplorer.TabPage_ULUBIONE;
                        panel_eksplorer.CreateSearchTab();

                        panel_eksplorer.tabControl1.SizeMode = TabSizeMode.FillToRight;
                        panel_wyswietlanie.AddEmptyPage();
                        LoadClose loadclose = new LoadClose();
                        // The favourites tab's first control is the tree added to it in
                        // InicjalizacjaKomponentow.
                        TreeView trw = (TreeView)panel_eksplorer.TabPage_ULUBIONE.Controls[0];
                        if (trw != null) {
                            trw.Refresh();
                            trw.Focus();

                            // The selected node is shown; without one the first root is shown, and
                            // an empty tree is loaded from the saved favourites instead.
                            TreeNode tn = trw.SelectedNode;
                            if (tn != null) {
                                panel_eksplorer.TR_View_ULUBIONE_AfterSelect_Refresh(tn);
                            } else {
                                try {
                                    if (trw.Nodes.Count > 0) {
                                        tn = trw.Nodes[0];
                                        if (tn != null) {
                                            panel_eksplorer.TR_View_ULUBIONE_AfterSelect_Refresh(tn);
                                        }
                                    } else {
                                        trw.Nodes.Add(loadclose.OdczytUlubionych());
                                    }
                                } catch { }

                            }
                        }
                        panel_wyswietlanie.TabControl_Haupt_SelectedIndexChanged_1(null, null);
                    }
                    #endregion
                } else if (Last_DataBaseComboBox_tekst == DataBaseComboBox.Text) {

                    // Puts the explorer tabs saved on the switch to favourites back, without
                    // reopening the file.
                    if (lastTabPages.TabPages != null) {
                        ShowLastUsedDataBase();
                    }
                    #endregion
                } else {
                    #region normalnie
                    // Item icons are refreshed first, and the language combo is enabled again
                    // after the favourites view disabled it.
                    ListaBazDanychComboBox_Refresh();
                    combo_Flags_ON_OFF = true;
                    Rejestr rejestr = new Rejestr();

                    Microsoft.Win32.RegistryKey kk = rejestr.GetKey("c", "DataBase");
                    string[] subkeys = kk.GetSubKeyNames();
                    string s = subkeys[this.DataBaseComboBox.SelectedIndex];
                    // The path comes from the sorted list at the combo's index, so this relies on
                    // the combo having been filled in the same order.
                    DBItem dbitem = (DBItem)InstaledDataBaseList[this.DataBaseComboBox.SelectedIndex];
                    kk = rejestr.GetKey("c", "DataBase\\" + s);
                    string folder = dbitem.folder;
                    if (folder.Length > 0) {
                        try {
                            // Choosing the library already open reloads nothing and keeps its
                            // tabs.
                            if (Path_BazaDanych != folder) {


                                Path_BazaDanych = folder;
                                FileInfo fi = new FileInfo(Path_BazaDanych);

                                bool ok = false;
                                // A zero-length file counts as missing and gets the placeholder
                                // page.
                                if (fi.Exists && fi.Length > 0) {
                                    ok = true;
                                }
                                panel_wyswietlanie.AddEmptyPage();
                                panel_eksplorer.tabControl1.TabPages.Clear();
                                // Remembered before connecting, so choosing this item again
                                // restores tabs instead of retrying.
                                Last_DataBaseComboBox_tekst = DataBaseComboBox.Text;
                                if (ok) {

                                    sq = new SQL();
                                    if (sq.ConnectDB(Path_BazaDanych)) {
                                        sq.SetObjectDataPath(Path_BazaDanych);
                                        ConnectionState c = sq.sqlconn.State;
                                        if (c == ConnectionState.Open) {

                                            UstawJezykBazy(Path_BazaDanych);
                                            this.Update();
                                            InicjalizacjaBaz();

                                            Path_BazaDanychOBJ = Path_BazaDanych.Substring(0, Path_BazaDanych.LastIndexOf('\\'));
                                            Path_BazaDanychOBJ += "\\objdata\\";
                                            Microsoft.Win32.RegistryKey ki;
                                            ki = rejestr.GetKey("c", "ProgramConfig");
                                            rejestr.SetValue(ki, "PathDB", Path_BazaDanych);
                                            sq_small = sq;
                                            // The saved tabs belonged to the view before this
                                            // open, so they are dropped.
                                            if (lastTabPages.TabPages != null) {
                                                lastTabPages.TabPages.Clear();
                                            }
                                        }
                                    }
                                } // if database was scuccessfully connected
                                else {

                                    noDataBaseTabPage(Path_BazaDanych);
                                }
                            }
                        } catch {
                            Last_DataBaseComboBox_tekst = DataBaseComboBox.Text;
                        }
                    }
                    #endregion
                }
                #region ostatnio używane
                // The recent-items panel is updated after every change that was handled.
                if (panel_ostatnio_uzywane != null) {
                    panel_ostatnio_uzywane.OstatnioUzywane_Update();
                }
                #endregion
            }
        }
        /// <summary>
        /// Makes the next selection change count as new, dropping the saved tabs and the remembered
        /// text.
        /// </summary>
        public void iselItemReset() {
            iselItem = -1;
        }
        /// <summary>
        /// Name of the registry entry whose Path equals DB_Path exactly; "" when none matches.
        /// </summary>
        public string GetDataBaseName(string DB_Path) {
            Rejestr rejestr = new Rejestr();

            Microsoft.Win32.RegistryKey kk = rejestr.GetKey("c", "DataBase");
            string[] subkeys = kk.GetSubKeyNames();
            string nameDB = "";

            foreach (string s in subkeys) {
                kk = rejestr.GetKey("c", "DataBase\\" + s);
                string folder = (string)kk.GetValue("Path", "");
                if (folder == DB_Path) {
                    nameDB = (string)kk.GetValue("Name", "");
                    break;
                }
            }
            return nameDB;
        }
        /// <summary>
        /// Replaces the explorer with a single tab holding one node, "missing-library text : name",
        /// and shows the same name in a message box.
        /// </summary>
        public void noDataBaseTabPage(string DB_Path) {
            String labelname = GetDataBaseName(DB_Path);

            panel_wyswietlanie.AddEmptyPage();
            panel_eksplorer.tabControl1.TabPages.Clear();
            TabPage tab = new TabPage(tekstyopisow.brak_danych);
            tab.BackColor = Color.WhiteSmoke;
            TreeView trw = new TreeView();
            trw.HideSelection = false;
            trw.Dock = DockStyle.Fill;
            trw.BorderStyle = BorderStyle.None;
            TreeNode tn = new TreeNode(tekstyopisow.wloz_plyte_cd + " : " + labelname);
            trw.Nodes.Add(tn);
            tab.Controls.Add(trw);
            tab.BackColor = Color.WhiteSmoke;
            panel_eksplorer.tabControl1.TabPages.Add(tab);
            MessageBox.Show(tekstyopisow.wloz_plyte_cd + ".Włóż płytę oznaczoną jako:\n" + labelname + "\ndo napędu CD", "SYMEZA Archispace Assistant", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// Rebuilds both panels for the connection already in sq and selects the first tree's root.
        /// The controls are disabled while this runs. The root's Name must parse as a long, because
        /// it is the id for the contact tab. Any exception re-enables the controls and restores the
        /// cursor.
        /// </summary>
        private void InicjalizacjaBaz() {

            #region Kursor zegarek
            Cursor thiscursor = this.Cursor;
            try {
                this.Cursor = Cursors.WaitCursor;

                #region Dezaktywacja kontrolek
                Controls_OnOff(false);
                #endregion

                #region Inicjalizacja danych
                Rejestr rejestr = new Rejestr();
                sq.ActualLang = rejestr.DB_Language;
                panel_eksplorer.DB_SQL = sq;
                panel_eksplorer.TEKSTYOPISOW = tekstyopisow;
                panel_wyswietlanie.DB_SQL = sq;
                panel_wyswietlanie.TEKSTYOPISOW = tekstyopisow;

                panel_eksplorer.ZaladujPierwszyPoziom();

                // The first explorer tab's first control is taken as the tree, and its first node
                // as the root.
                TreeView tv = (TreeView)panel_eksplorer.tabControl1.TabPages[0].Controls[0];
                TreeNode tn = tv.Nodes[0];

                long parent_id = Convert.ToInt64(tn.Name);
                CLASS_KONTAKT_III cl_kont = new CLASS_KONTAKT_III(sq, tekstyopisow, true);
                panel_wyswietlanie.TabKontakt = cl_kont.FillKontakt(ref parent_id);

                //dodanie zakładki O firmie
                if (panel_wyswietlanie.TabControl_Haupt.TabPages.IndexOfKey("OFirmiE/") < 0) {
                    if (panel_wyswietlanie.TabPaege_OFirmie != null) {
                        panel_wyswietlanie.TabControl_Haupt.TabPages.Add(panel_wyswietlanie.TabPaege_OFirmie);
                    }
                }
                // Toggles rather than refreshes: an absent contact tab is added, and a present one
                // is removed.
                if (panel_wyswietlanie.TabControl_Haupt.TabPages.IndexOfKey("tbpKONTAKT") < 0) {
                    if (panel_wyswietlanie.TabKontakt != null) {
                        panel_wyswietlanie.TabKontakt.ImageIndex = 0;
                        panel_wyswietlanie.TabControl_Haupt.TabPages.Add(panel_wyswietlanie.TabKontakt);
                    }
                
                } else {
                    panel_wyswietlanie.TabControl_Haupt.TabPages.RemoveByKey("tbpKONTAKT");
                }

                #region zaladuj tekst do kontrolek
                this.LoadLang();
                #endregion
                sq_small = sq;
                tv.HideSelection = false;
                tv.SelectedNode = tv.Nodes[0];
                tv.Select();

                #endregion


                #region Aktywacja kontrolek

                Controls_OnOff(true);
                #endregion

                this.Update();
                this.Invalidate();
                this.Cursor = thiscursor;

            } catch {
                Controls_OnOff(true);
                this.Update();
                this.Invalidate();
                this.Cursor = thiscursor;
            }
            #endregion
        }
        /// <summary>
        /// Fills the language combo from the languages in the library, using the second query when
        /// the first returns no rows. The row whose code equals sq.ActualLang, ignoring case, is
        /// selected; the last such row wins. Selecting it raises the change handler, and
        /// LanguageChange returns at once because the language is already current.
        /// </summary>
        private void LoadLang() {
            try {
                if (sq != null) {
                    combo_Flags.Items.Clear();

                    DataTable da = new DataTable();
                    sq.PodajJezykiUzywaneWBazie(ref da);

                    if (da.Rows.Count == 0) {
                        sq.PodajJezykiUzywaneWBazie2(ref da);
                    }
                    DataRowCollection dr = da.Rows;

                    ComboBoxExItem tempItem = null;
                    foreach (DataRow row in dr) {
                        InsertLanguageIcon((string)row[0], (string)row[1]);
                        if ((((string)row[1]).ToLower()) == (sq.ActualLang).ToLower()) {
                            tempItem = (ComboBoxExItem)combo_Flags.Items[combo_Flags.Items.Count - 1];
                        }

                    } // foreach rows

                    combo_Flags.SelectedItem = tempItem;

                }
            } catch {
            }
        }
        /// <summary>
        /// The flag is looked up as code plus ".gif": "de" gives the key "de.gif", index 55; a code
        /// without a flag gets -1.
        /// </summary>
        public void InsertLanguageIcon(string txt, string shorttxt) {
            int IndexImg = this.FlagsIcon.Images.IndexOfKey(shorttxt + ".gif");
            ComboBoxExItem item = new ComboBoxExItem(txt, IndexImg);
            combo_Flags.Items.Add(item);
            combo_Flags.Invalidate();
        }
        /// <summary>
        /// Disables or enables the library combo, the explorer tabs and the settings button
        /// together, so no other library can be chosen mid-rebuild.
        /// </summary>
        private void Controls_OnOff(bool on) {
            DataBaseComboBox.Enabled = on;
            panel_eksplorer.tabControl1.Enabled = on;
            Ustawienia.Enabled = on;
        }
        /// <summary>
        /// Records the path in the registry helper, then sets the content language from the first
        /// registry entry with exactly that path, "pl" when it has none, lower-cased into sq. With
        /// no matching entry, the language is left as it was. sq must not be null.
        /// </summary>
        public void UstawJezykBazy(string Path_BazaDanych) {
            Rejestr rejestr = new Rejestr();
            rejestr.DB_Path = Path_BazaDanych;
            Microsoft.Win32.RegistryKey kk = rejestr.GetKey("c", "DataBase");
            string[] subkeys = kk.GetSubKeyNames();

            foreach (string s in subkeys) {
                kk = rejestr.GetKey("c", "DataBase\\" + s);
                string folder = (string)kk.GetValue("Path", "");
                if (folder == Path_BazaDanych) {
                    rejestr.DB_Language = (string)kk.GetValue("Language", "pl");
                    sq.ActualLang = rejestr.DB_Language.ToLower();
                    break;
                }
            }
        }

        /// <summary>
        /// For each listed path that exists and whose item still shows the unknown-drive icon, the
        /// item gets its name, creation date and drive icon from the file. Items for files that are
        /// not found are left as they are. Errors are shown titled "P1".
        /// </summary>
        public void ListaBazDanychComboBox_Refresh() {
            try {

                int j = 0;

                this.DataBaseComboBox.BeginUpdate();
                foreach (string f in this.ListaFolderowBazDanych) {
                    bool test = panel_eksplorer.FileExist(f);
                    if (test) {
                        MidaNo.ComboBoxExItem combo = (MidaNo.ComboBoxExItem)DataBaseComboBox.Items[j];
                        if (test & combo.ImageIndex == 0) {
                            string da = "";
                            string nm = "";
                            DB_GetCreationTimeGetName(f, ref da, ref nm);
                            nm = nm + " [" + da + "]";

                            combo.ImageIndex = PodajIkoneDysku(f);
                            combo.Text = nm;
                            DataBaseComboBox.Items[j] = combo;

                        } else if (!test & combo.ImageIndex != 0 && combo.ImageIndex != 6) {

                            combo.ImageIndex = 0;
                            string data = combo.Text.Substring(0, combo.Text.IndexOf("["));
                            data += " [-/-/-]";
                            combo.Text = data;
                            DataBaseComboBox.Items[j] = combo;

                        }

                    }
                    // Combo items follow the listed files in order, so the index moves on for a
                    // missing file too.
                    j++;

                }
                this.DataBaseComboBox.EndUpdate();
            } catch (Exception Ex) {
                MessageBox.Show(Ex.Message, "P1");
            }

        }
        /// <summary>
        /// Puts the saved tabs back into the explorer, refreshes item icons and redisplays the
        /// selected node of the current tree. The saved list is then emptied, so the next switch
        /// saves afresh. With nothing saved it only clears the explorer.
        /// </summary>
        private void ShowLastUsedDataBase() {
            if (lastTabPages.TabPages.Count > 0) {
                #region tims
                combo_Flags_ON_OFF = true;
                panel_wyswietlanie.AddEmptyPage();

                panel_eksplorer.tabControl1.TabPages.Clear();

                foreach (TabPage tab in lastTabPages.TabPages) {
                    // Set to 0 and then to -1, so the restored tabs end with no icon.
                    tab.ImageIndex = 0;
                    tab.ImageIndex = -1;
                    tab.BackColor = Color.WhiteSmoke;



                    panel_eksplorer.tabControl1.TabPages.Add(tab);
                }

                ListaBazDanychComboBox_Refresh();

                TreeView trv = null;
                panel_eksplorer.PodajAktualnyTreeView(ref trv);
                if (trv != null) {
                    TreeNode tn = trv.SelectedNode;
                    if (tn != null) {
                        panel_eksplorer.TR_View_AfterSelect_Refresh(tn, DataBaseComboBox.Text);

                    }
                    trv.Focus();
                }

                lastTabPages.TabPages.Clear();
                #endregion
            } else {
                panel_eksplorer.tabControl1.TabPages.Clear();
            }
        }

        /// <summary>
        /// Enables or disables the content-language combo; the favourites view disables it and
        /// opening a library enables it.
        /// </summary>
        public bool combo_Flags_ON_OFF {
            get { return combo_Flags.Enabled; }
            set { combo_Flags.Enabled = value; }
        }
        /// <summary>
        /// Generates result.ini in the language folder and applies it to this control, both panels
        /// and their menus; the recent-items menu is done only when running from the executable.
        /// pol_another is passed through unchanged. Errors show the message and the failing
        /// method's name.
        /// </summary>
        private void LadowanieJezykaAplikacji(bool pol_another) {
            try {

                MidaNo.Language lang = new Language();
                lang.GenerateFile();
                string langpath = "";
                MidaNo.Language.GetApplicationPaths("Lang", ref langpath);
                langpath += "result.ini";
                lang.Language_ZaladujKontrolki(langpath, this.Controls, pol_another);
                lang.Language_ZaladujKontrolki(langpath, panel_eksplorer.Controls, pol_another);
                lang.Language_ZaladujKontrolki(langpath, panel_wyswietlanie.Controls, pol_another);

                if (runningFromEXE) {
                    panel_ostatnio_uzywane.AktualizujMenuKontekstowe(langpath, pol_another);
                }
                lang.Language_ZaladujMenu(langpath, panel_wyswietlanie.MenuPodreczne, pol_another);
                lang.Language_ZaladujMenu(langpath, panel_eksplorer.TRV_Menu_Right, pol_another);
                lang.Language_ZaladujMenu(langpath, panel_eksplorer.ContextMenu_Ulubione, pol_another);

                this.ZaladujMeldunki(langpath);
            } catch (Exception ex) {
                MessageBox.Show(ex.Message);
                MessageBox.Show(ex.TargetSite.Name);
            }

        }
        /// <summary>
        /// Loads message texts from languagePath when that file exists, otherwise from Polski.csv
        /// in the APP path; both lists are created empty first.
        /// </summary>
        public void ZaladujMeldunki(string languagePath) {
            TEKST_ListaMeldunkowa = new ArrayList();
            nu_TEKST_OpisyKlawiszy = new ArrayList();
            string plikPath = "";
            Language.GetApplicationPaths("APP", ref plikPath);

            plikPath += languagePath;
            FileInfo fi = new FileInfo(languagePath);
            if (fi.Exists) {
                Language_ZaladujMeldunki(languagePath);
            } else {
                plikPath = "";
                Language.GetApplicationPaths("APP", ref plikPath);

                plikPath += "Polski.csv";
                Language_ZaladujMeldunki(plikPath);
            }
        }

        /// <summary>
        /// Shows a recent item: reconnects when the item belongs to another library, leaves the
        /// favourites view by selecting that library, then selects each explorer tab in turn until
        /// a tree holds a node named NodeID. That node is selected, expanded and shown.
        /// </summary>
        public void OstatnioUzywanePokazGrupe(IdentyficationParam idparam) {

            string NodeID = idparam.NodeID;
            string DB_Path = idparam.DB_Path;
            // sq must be set here; any difference in path triggers a full reconnect through
            // DB_Connect_Click.
            if (DB_Path != sq.Path_BazaDanych) {
                Path_BazaDanych = DB_Path;
                this.DB_Connect_Click(null, null);
            }

            TreeView tv2 = new TreeView();
            tv2.HideSelection = false;

            if (tekstyopisow.ulubione == DataBaseComboBox.Text) {
                int ind = ListaFolderowBazDanych.IndexOf(Path_BazaDanych);
                if (ind >= 0) {
                    DataBaseComboBox.SelectedIndex = ind;
                }
            }
            panel_eksplorer.TR_View.CollapseAll();
            for (int i0 = 0; i0 < panel_eksplorer.tabControl1.TabPages.Count; i0++) {
                panel_eksplorer.tabControl1.SelectedIndex = i0;
                panel_eksplorer.PodajAktualnyTreeView(ref tv2);
                // Search includes all descendants; only the first match in the first tab holding
                // one is used.
                TreeNode[] tn = tv2.Nodes.Find(NodeID, true);
                if (tn.Length > 0) {
                    TreeNode tnn = tn[0];
                    tv2.SelectedNode = tnn;
                    tnn.Expand();
                    panel_wyswietlanie.TR_View_AfterSelect_Refresh(tnn);
                    panel_wyswietlanie.TabControl_Haupt_SelectedIndexChanged_1(null, null);
                    tv2.Focus();
                    tv2.Invalidate();
                    break;
                }
            }
        }
        /// <summary>
        /// Translates each text from its source key through the four lists; keys must match the
        /// language file exactly, including the literal "\n" pairs in some of them. Failures are
        /// swallowed, leaving earlier texts set.
        /// </summary>
        public void Language_ZaladujMeldunki(string languageFilePath) {
            try {
                ArrayList Language_OznaczeniaJezykow, Language_Polski, Language_EnPl, Language_En;

                Language.LoadFileToArrayLists(languageFilePath, out Language_Polski, out Language_OznaczeniaJezykow, out Language_EnPl, out Language_En);

                this.tekstyopisow.kontakt = GetStringTranslation("Kontakt", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                this.tekstyopisow.opisy = GetStringTranslation("Opisy", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                this.tekstyopisow.rysunki = GetStringTranslation("Rysunki", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                this.tekstyopisow.zdjecia = GetStringTranslation("Zdjęcia", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                this.tekstyopisow.pliki = GetStringTranslation("Pliki", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                this.tekstyopisow.danetechniczne = GetStringTranslation("Parametry", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                this.tekstyopisow.o_firmie = GetStringTranslation("O firmie", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                this.tekstyopisow.katalog = GetStringTranslation("Katalog", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                // Fixed marker, not translated.
                this.tekstyopisow.searchpanel_wszystkie = "- - -";
                this.tekstyopisow.searchpanel_wynikiwyszukiwania = GetStringTranslation("Wyniki wyszukiwania", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                this.tekstyopisow.searchpanel_znaleziono = GetStringTranslation("Znaleziono", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                this.tekstyopisow.searchpanel_wyszukaj = GetStringTranslation("Wyszukaj", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                this.tekstyopisow.danetechniczne_Nazwa = GetStringTranslation("Nazwa", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                this.tekstyopisow.danetechniczne_Jednostka = GetStringTranslation("Jednostka", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                this.tekstyopisow.danetechniczne_Wartosc = GetStringTranslation("Wartość", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                this.tekstyopisow.ulubione = GetStringTranslation("Ulubione", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                this.tekstyopisow.katalog_nazwa = GetStringTranslation("Zainstalowane biblioteki", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                this.tekstyopisow.katalog_data = GetStringTranslation("Data publikacji", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                this.tekstyopisow.wzory_ulozen = GetStringTranslation("Wzory ułożeń", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                this.tekstyopisow.kalkulacje = GetStringTranslation("Kalkulacje", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                this.tekstyopisow.detale = GetStringTranslation("Detale", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                this.tekstyopisow.inne = GetStringTranslation("Inne", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                this.tekstyopisow.brak_danych = GetStringTranslation("Brak danych", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                this.tekstyopisow.wloz_plyte_cd = GetStringTranslation("Brak biblioteki", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                this.tekstyopisow.błąd_dostępu_do_bazy_danych = GetStringTranslation("Błąd dostępu do bazy danych", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                this.tekstyopisow.zapisz_jako = GetStringTranslation("Zapisz jako ...", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                this.tekstyopisow.app_ok = GetStringTranslation("Ok", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                this.tekstyopisow.app_anuluj = GetStringTranslation("Anuluj", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);

                this.tekstyopisow.sync_Biblioteki_użytkowników_w_serwisie_wwwarchispacepl = GetStringTranslation("Biblioteki użytkowników w serwisie www.archispace.pl", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                this.tekstyopisow.sync_co_nowego_w_tej_wersji_programu = GetStringTranslation("Co nowego w tej wersji programu.", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                this.tekstyopisow.sync_Login_do_serwisu_www_archispace_pl = GetStringTranslation("Login do serwisu www.archispace.pl", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                this.tekstyopisow.sync_Podany_login_lub_hasło_jest_nieprawidłowe = GetStringTranslation("Podany login lub hasło jest nieprawidłowe", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                this.tekstyopisow.sync_Pomoc = GetStringTranslation("Pomoc", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                this.tekstyopisow.sync_Trwa_synchronizacja_baz_Chcesz_przerwać_ten_proces = GetStringTranslation("Trwa synchronizacja bibliotek. Chcesz przerwać ten proces?", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                this.tekstyopisow.sync_Twoja_baza_danych_jest_aktualna = GetStringTranslation("Twoja biblioteka jest aktualna", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                this.tekstyopisow.sync_Twoja_baza_danych_wymaga_aktualizacji_Czy_chcesz_ją_teraz_zaktualizować = GetStringTranslation("Twoja biblioteka wymaga aktualizacji\\nCzy chcesz ją teraz zaktualizować?", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                this.tekstyopisow.sync_Zalogowany_jako = GetStringTranslation("Zalogowany jako: ", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                this.tekstyopisow.sync_Zapamietaj_hasło = GetStringTranslation("Zapamietaj hasło", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                this.tekstyopisow.sync_BrakPolączeniaZInternetem = GetStringTranslation("Brak połączenia z internetem. Sprawdź połączenie.", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                this.tekstyopisow.sync_Synchronizacja_zakończona_pomyślnie = GetStringTranslation("Synchronizacja zakończona pomyślnie!", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                this.tekstyopisow.sync_Pobrano = GetStringTranslation("Pobrano[$]", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);

                this.tekstyopisow.poczta_Masz_nowe_wiadomości = GetStringTranslation("Masz nowe wiadomości($)", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                this.tekstyopisow.poczta_Kliknij_tu_aby_przejść_do_serwisu_wwwarchispacepl = GetStringTranslation("Kliknij tu aby przejść do serwisu www.archispace.pl", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                this.tekstyopisow.poczta_Masz_nieprzeczytanych_wiadomości = GetStringTranslation("Masz ($) nieprzeczytanych wiadomości.", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                this.tekstyopisow.poczta_Brak_nowych_wiadomości = GetStringTranslation("Brak nowych wiadomości.", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                this.tekstyopisow.poczta_Dostęp_do_poczty_w_serwisie_Archispace_jest_niemożliwy = GetStringTranslation("Dostęp do poczty w serwisie Archispace jest niemożliwy.\\nProszę sprawdzić login i hasło w ustawieniach programu.", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                this.tekstyopisow.poczta_Kliknij_tu_aby_sprawdzić_pocztę = GetStringTranslation("Kliknij tu aby sprawdzić pocztę.", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);

                this.tekstyopisow.msg_Kliknij_OK_aby_otworzyc_DWF = GetStringTranslation("To jest plik w formacie DWF (Design Web Format) \nsłużącym jedynie do przeglądania. \nWybierz OK, aby otworzyć go w zainstalowanej \nw systemie przeglądarce DWF.", ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);

                //meldunki
                TEKST_ListaMeldunkowa.Add("Exception");
                // Message positions: 0 and 1 "Exception", 2 download offer, 3 missing library, 4
                // missing element, 5 and 6 the same long message; Meldunek and CadNotRunMessage
                // depend on this order.
                TEKST_ListaMeldunkowa.Add("Exception");
                string meldunek = "Ten plik możesz pobrać z serwera. Chcesz to zrobić?";
                meldunek = GetStringTranslation(meldunek, ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                TEKST_ListaMeldunkowa.Add(meldunek);
                meldunek = "Biblioteka dll nie istnieje";
                meldunek = GetStringTranslation(meldunek, ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                TEKST_ListaMeldunkowa.Add(meldunek);
                meldunek = "Taki element nie istnieje";
                meldunek = GetStringTranslation(meldunek, ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                TEKST_ListaMeldunkowa.Add(meldunek);
                meldunek = "Aby wstawić rysunek z biblioteki, należy uruchomić wcześniej program AutoCAD. Okno dokumentu, do którego wstawiany jest rysunek powinno być zmaksymalizowane w oknie AutoCAD-a.";
                meldunek = GetStringTranslation(meldunek, ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                TEKST_ListaMeldunkowa.Add(meldunek);
                meldunek = "Aby wstawić rysunek z biblioteki, należy uruchomić wcześniej program AutoCAD. Okno dokumentu, do którego wstawiany jest rysunek powinno być zmaksymalizowane w oknie AutoCAD-a.";
                meldunek = GetStringTranslation(meldunek, ref Language_Polski, ref Language_OznaczeniaJezykow, ref Language_EnPl, ref Language_En);
                TEKST_ListaMeldunkowa.Add(meldunek);

            } catch {
            }
        }
        /// <summary>
        /// Takes message 5, puts a line break after each period and swaps the program name in it
        /// for the given text: "A. B." becomes "A.\n B.\n" before the swap.
        /// </summary>
        public void CadNotRunMessage(string repleaceString) {
            try {
                string meldunek = (string)TEKST_ListaMeldunkowa[5];
                meldunek = meldunek.Replace(".", ".\n");
                string meldunek2 = meldunek.Replace("AutoCAD", repleaceString);
                MessageBox.Show(meldunek2, "SYMEZA Archispace Assistant");

            } catch {
            }
        }
        /// <summary>
        /// The message shown is position i/2 in integer division: i = 10 gives 5 and i = 5 gives 2.
        /// The first call with 10 also stores line breaks after each period in entry 5, so later
        /// callers see them too.
        /// </summary>
        public void Meldunek(int i) {
            try {
                if (i == 10 && TEKST_ListaMeldunkowa[5].ToString().IndexOf("\n") < 0) {
                    string text = (string)TEKST_ListaMeldunkowa[5];
                    TEKST_ListaMeldunkowa[5] = text.Replace(".", ".\n");
                }
                i = i / 2;
                MessageBox.Show((string)TEKST_ListaMeldunkowa[i], "SYMEZA Archispace Assistant");

            } catch {
            }
        }
        /// <summary>
        /// Forwards to the static Language lookup with the four lists loaded from the language
        /// file.
        /// </summary>
        private string GetStringTranslation(string sourcestring, ref ArrayList pl, ref ArrayList another, ref ArrayList enpl, ref ArrayList en) {
            return Language.GetStringTranslation(sourcestring, ref pl, ref another, ref enpl, ref en);
        }

        #region ustawienia
        /// <summary>
        /// Opens settings modally with the current library. After a save with a changed program
        /// language and an open library, it reloads texts, pushes them to the panels, rebuilds the
        /// help tab and relabels the last two combo items. After any save it restarts the mail
        /// worker.
        /// </summary>
        private void Ustawienia_Click(object sender, EventArgs e) {
            Ustawienia ust = new Ustawienia();
            ust.runningFromEXE = runningFromEXE;
            Rejestr rejestr = new Rejestr();
            String temp_lang = rejestr.Program_Language;
            if (sq != null) {
                ust.Path_BazaDanych = Path_BazaDanych;
            }


            ust.tekstyopisow = tekstyopisow;
            ust.local_Path_BazaDanych = Path_BazaDanych;
            sq_small = sq;
            ust.DB_SQL = sq;// ==przekazywanie obiektu!
            ust.ShowDialog();//==================================[ USTAWIENIA]

            if (ust.zapis) {
                if (sq != null && temp_lang != rejestr.Program_Language)
                {

                    // Texts are loaded once under the previous language with false and then under
                    // the new one with true; the flag is passed through to the control loaders.
                    String select = rejestr.Program_Language;
                    rejestr.Program_Language = temp_lang;
                    LadowanieJezykaAplikacji(false);
                    rejestr.Program_Language = select;
                    LadowanieJezykaAplikacji(true);
                    panel_eksplorer.TEKSTYOPISOW = tekstyopisow;
                    panel_wyswietlanie.TEKSTYOPISOW = tekstyopisow;
                    panel_wyswietlanie.TabPaege_OFirmie = null;
                    if (runningFromEXE) {
                        panel_ostatnio_uzywane.TEKSTYOPISOW = tekstyopisow;
                    }

                    if (panel_wyswietlanie.TabControl_Haupt.TabPages.IndexOfKey("Pomoc") >= 0) {
                        TabPage tab = panel_wyswietlanie.TabControl_Haupt.TabPages[panel_wyswietlanie.TabControl_Haupt.TabPages.IndexOfKey("Pomoc")];
                        TabPage newHelpTab = new TabPage();
                        panel_wyswietlanie.CreateTabPage_Pomoc(ref newHelpTab);
                        panel_wyswietlanie.TabControl_Haupt.TabPages.Remove(tab);
                        panel_wyswietlanie.TabControl_Haupt.TabPages.Add(newHelpTab);
                        panel_wyswietlanie.TabControl_Haupt.Invalidate();
                    }

                    if (panel_eksplorer.searchpanel != null) {
                        panel_eksplorer.searchpanel.tekstyopisow = new Multilangue();
                        panel_eksplorer.searchpanel.tekstyopisow = tekstyopisow;
                        panel_eksplorer.searchpanel.RefreshText();
                    }
                    try {
                        // The web item is expected second from last, just before favourites,
                        // because SortItems puts it last and the favourites item is appended after
                        // it.
                        MidaNo.ComboBoxExItem comboitem = (MidaNo.ComboBoxExItem)DataBaseComboBox.Items[DataBaseComboBox.Items.Count - 2];
                        if (comboitem != null) {
                            comboitem.Text = tekstyopisow.sync_Biblioteki_użytkowników_w_serwisie_wwwarchispacepl;
                            DataBaseComboBox.Items[DataBaseComboBox.Items.Count - 2] = comboitem;
                        }
                    } catch { }

                    try {
                        MidaNo.ComboBoxExItem comboitem2 = (MidaNo.ComboBoxExItem)DataBaseComboBox.Items[DataBaseComboBox.Items.Count - 1];
                        if (comboitem2 != null) {
                            comboitem2.Text = tekstyopisow.ulubione;
                            // The favourites item is replaced by a new one with the new label, and
                            // a selection on it is moved to the new item.
                            MidaNo.ComboBoxExItem tempItem = new ComboBoxExItem(tekstyopisow.ulubione, comboitem2.ImageIndex);
                            bool selected = false;
                            if (DataBaseComboBox.SelectedItem == comboitem2) {
                                selected = true;
                            }
                            DataBaseComboBox.Items.Remove(comboitem2);
                            DataBaseComboBox.Items.Add(tempItem);
                            if (selected) {
                                DataBaseComboBox.SelectedItem = tempItem;
                            }
                        }
                    } catch { }
                }
                try {
                    // Asks the worker to stop and waits up to 3.2 s at a time until the thread has
                    // stopped, then clears the stop flag so the new thread can run.
                    while (newThread.ThreadState != ThreadState.Stopped) {
                        try {
                            Worker.RequestStop();

                        } catch {
                        }
                        newThread.Join(3200);
                    }
                    Worker.ResetStopFlag();
                    newThread = new Thread(new ParameterizedThreadStart(Worker.DoWork));

                    Thread_Poczta p = new Thread_Poczta();
                    p.ikona = notifyIcon_test;
                    p.tekstopisow = tekstyopisow;
                    newThread.Start(p);

                } catch (Exception ex) {
                    MessageBox.Show(ex.Message);
                }
            }

            panel_eksplorer.tabControl1.Focus();
        }
        /// <summary>
        /// Only requests the stop; it does not wait for the thread to end.
        /// </summary>
        public void KillWorkerTread() {
            Worker.RequestStop();
        }
        #endregion

        #region combo_Flags
        /// <summary>
        /// The language code is the selected flag's key up to its first dot: "de.gif" gives "de".
        /// </summary>
        private void combo_Flags_SelectedIndexChanged(object sender, EventArgs e) {
            ComboBoxExItem combo = (MidaNo.ComboBoxExItem)combo_Flags.SelectedItem;
            string lang = this.FlagsIcon.Images.Keys[combo.ImageIndex].Substring(0, this.FlagsIcon.Images.Keys[combo.ImageIndex].IndexOf("."));

            LanguageChange(lang);
            combo_Flags.Invalidate();
        }

        /// <summary>
        /// Changes the library's content language: stores it in the registry entry with the open
        /// path, disconnects, reconnects through DB_Connect_Click, then reselects the previous tab
        /// by Name and the previous node by Name. It does nothing when nothing is open or the
        /// language is unchanged.
        /// </summary>
        private void LanguageChange(string lang) {
            if (sq != null) {
                if (sq.ActualLang != lang) {
                    Rejestr rejestr = new Rejestr();
                    Microsoft.Win32.RegistryKey kk = rejestr.GetKey("c", "DataBase");
                    string[] subkeys = kk.GetSubKeyNames();

                    foreach (string s in subkeys) {
                        kk = rejestr.GetKey("c", "DataBase\\" + s);
                        string folder = (string)kk.GetValue("Path", "");
                        if (folder == sq.Path_BazaDanych) {
                            kk.SetValue("Language", lang);
                            break;
                        }
                    }
                    sq.DisconnectDB();

                    rejestr = new Rejestr();

                    rejestr.DB_Language = lang;

                    TabPage tab = panel_eksplorer.tabControl1.SelectedTab;

                    TabPage tab2 = panel_eksplorer.tabControl1.SelectedTab;
                    // The selected node is captured before the rebuild; a tab without a tree makes
                    // this fail silently, and no node is reselected.
                    TreeNode tn2 = null;
                    try {
                        TreeView trview33 = (TreeView)tab.Controls[0];
                        tn2 = trview33.SelectedNode;
                    } catch { }
                    DB_Connect_Click(null, null);
                    // The old tab left the control with the rebuild; without a tab of the same
                    // Name (a root named in another language) the node is sought in the one now
                    // selected.
                    tab2 = panel_eksplorer.tabControl1.SelectedTab;
                    if (tab != null) {
                        int tabindex = panel_eksplorer.tabControl1.TabPages.IndexOfKey(tab.Name);
                        if (tabindex >= 0) {
                            panel_eksplorer.tabControl1.SelectedIndex = tabindex;
                            panel_eksplorer.tabControl1.Invalidate();
                            tab2 = panel_eksplorer.tabControl1.SelectedTab;
                        }

                        if (tn2 != null) {
                            TreeView trview34 = (TreeView)tab2.Controls[0];
                            TreeNode[] tt = trview34.Nodes.Find(tn2.Name, true);
                            if (tt.Length > 0) {
                                trview34.SelectedNode = tt[0];

                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region DB_Connect...
        /// <summary>
        /// Reconnects to Path_BazaDanych, rebuilds the panels and selects the matching combo item
        /// by name, stripped as in Show_Ulubione. Only DataBaseComboBox_SelectedIndexChanged is
        /// detached while selecting; comboBoxEx1_SelectedIndexChanged still runs and calls it.
        /// Errors are swallowed.
        /// </summary>
        private void DB_Connect_Click(object sender, EventArgs e) {

            // An open connection is closed and dropped first, so a fresh SQL object is used for
            // the new path.
            if (sq != null && sq.sqlconn.State == ConnectionState.Open)
            {
                sq.DisconnectDB();
                sq = null;
            }
            try {
                panel_wyswietlanie.AddEmptyPage();
                this.panel_wyswietlanie.TabControl_Haupt.Dock = DockStyle.Fill;
                this.Update();
                if (sq == null) {
                    sq = new SQL();
                }



                if (sq.ConnectDB(Path_BazaDanych)) {
                    ConnectionState c = sq.sqlconn.State;
                    if (c == ConnectionState.Open) {
                        sq.SetObjectDataPath(Path_BazaDanych);
                        Rejestr rejestr = new Rejestr();
                        UstawJezykBazy(Path_BazaDanych);
                        InicjalizacjaBaz();

                        string nazwa = "";
                        nazwa = this.PodajNazweBazyDanych(Path_BazaDanych);

                        DataBaseComboBox.SelectedIndexChanged -= new System.EventHandler(this.DataBaseComboBox_SelectedIndexChanged);
                        int jj = 0;
                        string ncmp;
                        foreach (MidaNo.ComboBoxExItem m in DataBaseComboBox.Items) {

                            ncmp = m.Text.Replace("[", "");
                            ncmp = ncmp.Replace("]", "");
                            ncmp = ncmp.Replace("(", "");
                            ncmp = ncmp.Replace(")", "");

                            nazwa = nazwa.Replace("[", "");
                            nazwa = nazwa.Replace("]", "");
                            nazwa = nazwa.Replace("(", "");
                            nazwa = nazwa.Replace(")", "");


                            if (ncmp.IndexOf(nazwa) >= 0) {
                                iselItem = -1;
                                DataBaseComboBox.SelectedIndex = jj;
                                DataBaseComboBox.Update();
                                break;
                            }
                            jj++;
                        }
                        // Remembered so choosing this item again restores tabs instead of
                        // reopening.
                        Last_DataBaseComboBox_tekst = DataBaseComboBox.Text;
                        DataBaseComboBox.Update();
                        DataBaseComboBox.SelectedIndexChanged += new System.EventHandler(this.DataBaseComboBox_SelectedIndexChanged);
                        sq_small = sq;
                        // Both tabs are dropped so the next rebuild creates them for this library.
                        panel_wyswietlanie.TabKontakt = null;
                        panel_wyswietlanie.TabPaege_OFirmie = null;
                    }
                } // if database was scuccessfully connected
            } catch { }
        }
        #endregion

        private void PAA_Panel_Control_Load(object sender, EventArgs e) {

        }
    }
}
