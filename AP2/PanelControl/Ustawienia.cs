/*
 * Runs a fixed-size settings dialog with three tabs: installed libraries, program settings and an
 * about page. On load it relabels the controls from a language file and fills the language list
 * from languages.txt, keeping only codes that have a matching translation file. It also builds the
 * library grid from registry subkeys, loads the licence text and restores the saved login. OK
 * writes the chosen language code, an optional database path and the login to the registry, then
 * sets zapis to true; Cancel writes nothing. Callers must set DB_SQL, tekstyopisow, selectedTab
 * and ustawFocus before showing the form, because Ustawienia_Load reads them.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Microsoft.Win32;
using MidaNo;
using ProgZew;

namespace PanelControl
{
	/// <summary>
	/// zapis tells the caller how the form closed: true after OK, false after Cancel. Closing with
	/// the window's X leaves it at its previous value, which is false on a new form.
	/// </summary>
	public class Ustawienia : Form
	{
		public struct DataBaseLangPath
		{
			public string path;

			public string language;

			public string name;

			public string registry_name;
		}

		/// <summary>
		/// Passed unchanged to the insertion-parameters dialog opened by button2_Click_1.
		/// </summary>
		public bool runningFromEXE;

		public bool CZeked;

		/// <summary>
		/// Supplies the library grid's name column header and the replacement name for the web
		/// library entry. If it is null, the library listing throws and Ustawienia_Load stops at
		/// that step.
		/// </summary>
		public Multilangue tekstyopisow;

		private SQL sq;

		private SQL sq_small;

		public bool zapis;

		/// <summary>
		/// Tab selected at load, in the order the tabs are added: 0 libraries, 1 settings, 2 about.
		/// </summary>
		public int selectedTab;

		/// <summary>
		/// When true, the login box takes focus at the end of a successful load.
		/// </summary>
		public bool ustawFocus;

		public string Path_BazaDanych;

		/// <summary>
		/// Stored as PathDB when OK is pressed, but only if it is not null.
		/// </summary>
		public string local_Path_BazaDanych;

		private ArrayList ListaFolderowBazDanych = new ArrayList();

		/// <summary>
		/// Holds the image lists created with this container, so Dispose releases them together.
		/// </summary>
		private IContainer components;

		private Button USTAWIENIAOK;

		private GroupBox USTAWIENIAgroupBox2;

		private Label USTAWIENIAlabel4;

		private Label USTAWIENIAlabel3;

		public ComboBox DB_Language;

		private Button USTAWIENIACancel;

		public StatusStrip nu_statusStrip1;

		public ToolStripStatusLabel nu_USTAWIENIAstatusLabel;

		private GroupBox groupBox1;

		private Label label2;

		private Label label1;

		/// <summary>
		/// comboBox3, comboBox2 and comboBox1 show the rotation, scale and unit values read from
		/// the registry on load; the group box that holds them is created hidden.
		/// </summary>
		private ComboBox comboBox3;

		private ComboBox comboBox2;

		private ComboBox comboBox1;

		private Label label3;

		/// <summary>
		/// Bound on load to a two-column table: drive icon and library name.
		/// </summary>
		private DataGridView DB_Info;

		private TabPage tabPage4;

		private TabPage tabPage12;

		private ImageList nu_imageList1;

		/// <summary>
		/// Owner-drawn list whose items are ComboBoxExItem objects carrying an index into
		/// FlagsIcon.
		/// </summary>
		private ComboBoxEx App_Language;

		/// <summary>
		/// Images are keyed "&lt;code&gt;.gif", which InsertLanguageIcon looks up by language code.
		/// </summary>
		public ImageList FlagsIcon;

		private TabPage tabPage6;

		private SYMEZA_RichTextBox rboxLicencja;

		private Button button1;

		private PictureBox pictureBox1;

		private ImageList ImageList_TabControl;

		/// <summary>
		/// Index meaning, as used by PodejNrIkony and the library listing: 0 unknown, 1 fixed disk,
		/// 2 removable, 3 network, 4 CD, 5 missing or empty file.
		/// </summary>
		private ImageList DyskiIkony;

		/// <summary>
		/// Its clickable ranges are rebuilt from its text by SetLinkArea on every load.
		/// </summary>
		private LinkLabel SymezaAdress;

		private Label CurrentProgVersion;

		private GroupBox groupBox2;

		private TextBox T_Passwd;

		private TextBox T_Login;

		private Label label4;

		private Label label5;

		private CheckBox LoginPassword_Remember;

		private Button CoNowegoWersja;

		private FlatTabControl.FlatTabControl symeZa_TabControl1;

		private Button button2;

		public SQL DB_SQL
		{
			get
			{
				return sq;
			}
			set
			{
				sq = value;
				// The setter keeps sq_small on the same SQL object as sq. Ustawienia_Load reads
				// languages through sq_small, so DB_SQL must be set before the form is shown.
				sq_small = sq;
			}
		}

		/// <summary>
		/// Only builds the controls; all data is filled in Ustawienia_Load.
		/// </summary>
		public Ustawienia()
		{
			InitializeComponent();
		}

		/// <summary>
		/// ZapiszParametry swallows its own exceptions, so zapis becomes true whether or not the
		/// registry writes succeeded.
		/// </summary>
		private void OK_Click(object sender, EventArgs e)
		{
			ZapiszParametry();
			zapis = true;
			Rejestr rejestr = new Rejestr();
			if (LoginPassword_Remember.Checked)
			{
				string login = T_Login.Text;
				string haslo = T_Passwd.Text;
				// The password argument comes before the login. When the box is unchecked, the
				// login is still stored but the password is passed as an empty string.
				rejestr.SetLoginPassRejestr(ref haslo, ref login, LoginPassword_Remember.Checked);
			}
			else
			{
				string login = T_Login.Text;
				string haslo = "";
				rejestr.SetLoginPassRejestr(ref haslo, ref login, LoginPassword_Remember.Checked);
			}
			Close();
		}

		/// <summary>
		/// Nothing is written to the registry on this path.
		/// </summary>
		private void Cancel_Click(object sender, EventArgs e)
		{
			zapis = false;
			Close();
		}

		/// <summary>
		/// Reads languages.txt from the install folder's AppData\Language directory. A line is
		/// added only if its code prefixes some file name in that folder, and the entry matching
		/// the registry language is preselected, ignoring case. For example, with the registry set
		/// to "PL", the line "pl;Polski" is added and selected if a file name there starts with
		/// "pl". If the folder is missing, GetFiles throws. If nothing matches, the list stays
		/// empty with no selection.
		/// </summary>
		public void LoadLanguageTypes()
		{
			Rejestr rejestr = new Rejestr();
			string programInstallFolder = Rejestr.ProgramInstallFolder;
			programInstallFolder += "\\AppData\\Language\\";
			DirectoryInfo directoryInfo = new DirectoryInfo(programInstallFolder);
			FileInfo[] files = directoryInfo.GetFiles();
			FileInfo fileInfo = new FileInfo(programInstallFolder + "languages.txt");
			App_Language.Items.Clear();
			ComboBoxExItem comboBoxExItem = null;
			if (fileInfo.Exists)
			{
				StreamReader streamReader = new StreamReader(programInstallFolder + "languages.txt");
				// Each line must hold at least two ';'-separated fields. Field 0 is the language
				// code and field 1 is the name shown in the list.
				for (string text = streamReader.ReadLine(); text != null; text = streamReader.ReadLine())
				{
					string[] array = text.Split(';');
					if (TranslationExists(array[0], ref files))
					{
						InsertLanguageIcon(array[1], array[0]);
						if (array[0].ToLower() == rejestr.Program_Language.ToLower())
						{
							// Sorted is still off here, so the item just added is the last one.
							// The object itself is kept so it can be found again after sorting
							// reorders the list.
							comboBoxExItem = (ComboBoxExItem)App_Language.Items[App_Language.Items.Count - 1];
						}
					}
				}
			}
			// Sorting is switched on only after filling, so positions taken during the loop are
			// stale. The selected item is therefore looked up again by IndexOf.
			App_Language.Sorted = true;
			if (comboBoxExItem != null)
			{
				int num = App_Language.Items.IndexOf(comboBoxExItem);
				if (num >= 0)
				{
					App_Language.SelectedIndex = num;
				}
			}
		}

		/// <summary>
		/// Returns true on the first file whose lowercased name starts with smallText. An empty
		/// code matches any file, because IndexOf of an empty string returns 0.
		/// </summary>
		private bool TranslationExists(string smallText, ref FileInfo[] finf)
		{
			foreach (FileInfo fileInfo in finf)
			{
				// Only the file name is lowercased, so the code must already be lowercase to
				// match. The match is a prefix test on the file name.
				if (fileInfo.Name.ToLower().IndexOf(smallText) == 0)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// txt is the text shown in the list and shorttxt the language code used to find the flag.
		/// Invalidate makes the owner-drawn list repaint with the new item.
		/// </summary>
		public void InsertLanguageIcon(string txt, string shorttxt)
		{
			// If no flag is keyed "<code>.gif", IndexOfKey gives -1 and the item carries that
			// index.
			int imageIndex = FlagsIcon.Images.IndexOfKey(shorttxt + ".gif");
			App_Language.Items.Add(new ComboBoxExItem(txt, imageIndex));
			App_Language.Invalidate();
		}

		private void LoadSymezaAdress()
		{
			string[] separator = new string[3] { ":", " ", null };
			SymezaAdress.Text.Split(separator, StringSplitOptions.RemoveEmptyEntries);
		}

		/// <summary>
		/// The order of steps matters: the grid must be bound before its columns are sized and
		/// sorted, and the label text must be final before links are placed.
		/// </summary>
		private void Ustawienia_Load(object sender, EventArgs e)
		{
			// Any exception stops loading at that step, and the steps after it are skipped,
			// including restoring the login and selecting the tab; its message is shown.
			try
			{
				Rejestr rejestr = new Rejestr();
				Language language = new Language();
				language.GenerateFile();
				string tagFilePath = "";
				MidaNo.Language.GetApplicationPaths("Lang", ref tagFilePath);
				tagFilePath += "result.ini";
				// Control texts are replaced from result.ini in the application's Lang path.
				language.Language_ZaladujKontrolki(tagFilePath, base.Controls, true);
				string program_Language = rejestr.Program_Language;
				LoadLanguageTypes();
				DataTable tabelka_ = new DataTable();
				if (sq_small != null)
				{
					sq_small.GetAllLanguages(ref tabelka_);
				}
				ListaBazDanychComboBox_Wczytaj();
				// SetParam replaces the designer's AllCells sizing and Sunken header border with
				// Fill sizing and a single border.
				SetParam(ref DB_Info);
				comboBox1.Text = rejestr.Parametr_Jesnostka;
				comboBox2.Text = rejestr.Parametr_Skala;
				comboBox3.Text = rejestr.Parametr_Obrot;
				// This assumes the grid is already bound to the two-column table. The image column
				// is fixed at 50 px and the name column takes the remaining width.
				DB_Info.Columns[0].Width = 50;
				DB_Info.Columns[1].Width = DB_Info.Width - 50;
				DB_Info.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(0, 163, 228);
				DB_Info.Columns[1].SortMode = DataGridViewColumnSortMode.Automatic;
				// Rows are ordered by library name; the Automatic sort mode also lets a header
				// click sort them again.
				DB_Info.Sort(DB_Info.Columns[1], ListSortDirection.Ascending);
				// Only Polish has its own licence file; every other language gets licencja_en.rtf,
				// for example "de" → licencja_en.rtf.
				string text = rejestr.Program_Language;
				if (text.ToLower() != "pl")
				{
					text = "en";
				}
				string programInstallFolder = Rejestr.ProgramInstallFolder;
				string path = programInstallFolder + "\\AppData\\Doc\\licencja_" + text + ".rtf";
				rboxLicencja.LoadFile(path, RichTextBoxStreamType.RichText);
				// Non-Polish languages get English words for the version line and the hotline
				// label. The version number comes from the executing assembly.
				if (rejestr.Program_Language.ToLower() != "pl")
				{
					CurrentProgVersion.Text = "Date:27.09.2010 Version:" + Assembly.GetExecutingAssembly().GetName().Version.ToString();
					SymezaAdress.Text = SymezaAdress.Text.Replace("Infolinia", "Infoline");
				}
				else
				{
					CurrentProgVersion.Text = "Data:27.09.2010 Wersja:" + Assembly.GetExecutingAssembly().GetName().Version.ToString();
				}
				// Link offsets are taken from the current label text, so this must run after the
				// Infoline replacement above.
				SetLinkArea();
				string password = "";
				string login = "";
				bool go = false;
				// Restores the values that OK_Click stored through SetLoginPassRejestr, including
				// the state of the remember box.
				rejestr.GetLoginPassRejestr(ref password, ref login, ref go);
				T_Passwd.Text = password;
				T_Login.Text = login;
				LoginPassword_Remember.Checked = go;
				// selectedTab and ustawFocus are set by the caller before the form loads.
				symeZa_TabControl1.SelectedIndex = selectedTab;
				symeZa_TabControl1.Invalidate();
				if (ustawFocus)
				{
					T_Login.Focus();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "SYMEZA Archispace Assistant");
			}
		}

		/// <summary>
		/// Clears the designer's LinkArea and adds a link for each address found in the label text.
		/// A match at offset 0 is not linked, because only positive offsets pass the test. Each
		/// address string is stored as LinkData for the click handler.
		/// </summary>
		private void SetLinkArea()
		{
			SymezaAdress.Links.Clear();
			string text = "www.vendor.example";
			int num = SymezaAdress.Text.IndexOf(text);
			if (num > 0)
			{
				SymezaAdress.Links.Add(num, text.Length, text);
			}
			text = "info@vendor.example";
			num = SymezaAdress.Text.IndexOf(text);
			if (num > 0)
			{
				SymezaAdress.Links.Add(num, text.Length, text);
			}
			SymezaAdress.LinkClicked += SymezaAdress_LinkClicked;
		}

		private void SymezaAdress_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Marks the clicked link as visited so it is drawn in the visited colour.
			LinkLabel linkLabel = (LinkLabel)sender;
			linkLabel.Links[linkLabel.Links.IndexOf(e.Link)].Visited = true;
			string text = e.Link.LinkData as string;
			try
			{
				// Link data containing '@' is opened as a mailto target; anything else is handed
				// to the shell as it is.
				if (text != null && text.IndexOf("@") >= 0)
				{
					using (Process process = new Process())
					{
						process.StartInfo.FileName = "mailto:" + text;
						process.StartInfo.UseShellExecute = true;
						process.StartInfo.RedirectStandardOutput = false;
						process.Start();
					}
				}
				else
				{
					Process.Start(text);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Fixes the grid's look and stops the user from adding, deleting, reordering or resizing
		/// rows and columns. Called from Ustawienia_Load after the grid is bound.
		/// </summary>
		private void SetParam(ref DataGridView gdv)
		{
			gdv.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
			gdv.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
			gdv.CellBorderStyle = DataGridViewCellBorderStyle.Single;
			gdv.BorderStyle = BorderStyle.None;
			gdv.RowHeadersVisible = false;
			gdv.GridColor = Color.Black;
			gdv.DefaultCellStyle.SelectionBackColor = Color.White;
			gdv.DefaultCellStyle.SelectionForeColor = Color.Black;
			gdv.AllowUserToAddRows = false;
			gdv.AllowUserToDeleteRows = false;
			gdv.AllowUserToOrderColumns = false;
			gdv.AllowUserToResizeColumns = false;
			gdv.AllowUserToResizeRows = false;
			gdv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			gdv.Invalidate();
		}

		private void PodajNazweBazyDanych(string DB_path, ref string nazwa, ref string data)
		{
			try
			{
				SQL sQL = new SQL();
				SQLiteConnection sQLiteConnection = new SQLiteConnection(string.Format("Data Source={0};New=False;Version=3", DB_path));
				sQLiteConnection.SetPassword(sQL.GetHaslo(DB_path));
				sQLiteConnection.Open();
				DataTable tabelka_ = new DataTable();
				sQL.GetDataBaseInfo(ref tabelka_, sQLiteConnection);
				nazwa = tabelka_.Rows[0][0].ToString();
				try
				{
					data = tabelka_.Rows[0]["db_creadate"].ToString();
					// This keeps only the text before the first space. A value with no space makes
					// Substring throw, and the date falls back to "--/--/--".
					data = data.Substring(0, data.IndexOf(" "));
				}
				catch
				{
					data = "--/--/--";
				}
			}
			catch
			{
				// If the database cannot be opened or read, the path is shown as the name.
				nazwa = "SYMEZA :" + DB_path;
				data = "--/--/--";
			}
		}

		/// <summary>
		/// Each subkey of the registry key DataBase holds a Path and a Name value. One read-only
		/// row (icon, name) is built per distinct path and the table is bound to DB_Info.
		/// </summary>
		private void ListaBazDanychComboBox_Wczytaj()
		{
			ListaFolderowBazDanych = new ArrayList();
			ArrayList arrayList = new ArrayList();
			Rejestr rejestr = new Rejestr();
			RegistryKey key = rejestr.GetKey("c", "DataBase");
			string programInstallFolder = Rejestr.ProgramInstallFolder;
			programInstallFolder += "\\AppData\\";
			// nopic.jpg is loaded only so its runtime type can type the image column; the variable
			// is overwritten for each row. If the file is missing, Image.FromFile throws and
			// Ustawienia_Load stops at this step.
			Image image = Image.FromFile((programInstallFolder + "nopic.jpg").Replace('\\', Path.DirectorySeparatorChar));
			DataTable dataTable = new DataTable();
			dataTable.Columns.Add(" ", image.GetType());
			dataTable.Columns.Add(tekstyopisow.katalog_nazwa);
			string[] subKeyNames = key.GetSubKeyNames();
			foreach (string regName_ in subKeyNames)
			{
				RegistryKey key2 = rejestr.GetKey("c", "DataBase\\" + regName_);
				// Path values of two characters or fewer, such as an empty value or a bare drive,
				// are skipped.
				string sciezka = (string)key2.GetValue("Path", "");
				if (sciezka.Length <= 2)
				{
					continue;
				}
				// Maps the drive type of the path to an icon; for example "E:\Lib\x.db" on a
				// removable drive gives 2.
				int index = PodejNrIkony(sciezka);
				image = DyskiIkony.Images[index];
				FileInfo fileInfo = new FileInfo(sciezka);
				if (!fileInfo.Exists)
				{
					// A missing or zero-length file replaces the drive icon with the error icon at
					// index 5.
					image = DyskiIkony.Images[5];
				}
				else if (fileInfo.Length == 0L)
				{
					image = DyskiIkony.Images[5];
				}
				// Paths are compared exactly, so the first registry subkey listing a path wins.
				if (arrayList.IndexOf(sciezka) >= 0)
				{
					continue;
				}
				arrayList.Add(sciezka);
				string nazwa = (string)key2.GetValue("Name", "");
				// The web library entry is renamed to the localized text for user libraries.
				if (nazwa.IndexOf("Archispace - web") >= 0)
				{
					nazwa = tekstyopisow.sync_Biblioteki_użytkowników_w_serwisie_wwwarchispacepl;
				}
				object[] values = new object[2] { image, nazwa };
				dataTable.Rows.Add(values);
			}
			dataTable.AcceptChanges();
			DB_Info.DataSource = dataTable;
			DB_Info.ReadOnly = true;
		}

		/// <summary>
		/// Returns the DyskiIkony index for the drive holding the path. A relative path such as
		/// "Lib\a.db" yields "Lib", which the DriveInfo constructor rejects with an exception.
		/// </summary>
		private int PodejNrIkony(string tekst)
		{
			int num = 0;
			// A network share path ("\\server\share\a.db") has no drive to ask; it is a network
			// library.
			if (tekst.StartsWith("\\\\"))
			{
				return 3;
			}
			// The drive root is the part before the first backslash; for example "D:\Lib\a.db"
			// gives "D:". A path with no backslash makes Substring throw, and that exception ends
			// the whole library listing.
			string text = tekst.Substring(0, tekst.IndexOf("\\"));
			DriveInfo driveInfo = new DriveInfo(text);
			switch (driveInfo.DriveType)
			{
				case DriveType.Fixed:
					num = 1;
					break;
				case DriveType.Removable:
					num = 2;
					break;
				case DriveType.Network:
					num = 3;
					break;
				case DriveType.CDRom:
					num = 4;
					break;
				// Ram, NoRootDirectory and Unknown drives get the unknown icon at index 0.
				default:
					return 0;
			}
			return num;
		}

		/// <summary>
		/// Writes the chosen language code and, if set, the database path under ProgramConfig. Any
		/// exception is swallowed; a line without ';' ends the loop with an exception, so PathDB is
		/// then not written either.
		/// </summary>
		private void ZapiszParametry()
		{
			try
			{
				Rejestr rejestr = new Rejestr();
				string programInstallFolder = Rejestr.ProgramInstallFolder;
				programInstallFolder += "\\AppData\\Language\\";
				FileInfo fileInfo = new FileInfo(programInstallFolder + "languages.txt");
				if (fileInfo.Exists)
				{
					StreamReader streamReader = new StreamReader(programInstallFolder + "languages.txt");
					for (string text = streamReader.ReadLine(); text != null; text = streamReader.ReadLine())
					{
						string[] array = text.Split(';');
						// The selected display name is matched against field 1 so that the code in
						// field 0 can be stored. If nothing matches, LanguageProgram is left
						// unchanged.
						if (App_Language.Text == array[1])
						{
							// For example, "Polski" selected against the line "pl;Polski" stores
							// "pl" as LanguageProgram.
							RegistryKey key = rejestr.GetKey("c", "ProgramConfig");
							rejestr.SetValue(key, "LanguageProgram", array[0]);
							break;
						}
					}
				}
				RegistryKey key2 = rejestr.GetKey("c", "ProgramConfig");
				// PathDB is written only when the caller has set local_Path_BazaDanych.
				if (local_Path_BazaDanych != null)
				{
					rejestr.SetValue(key2, "PathDB", local_Path_BazaDanych);
				}
			}
			catch
			{
			}
		}

		private void button1_Click(object sender, EventArgs e)
		{
			UpdateCheck updateCheck = new UpdateCheck();
			updateCheck.forma = this;
			Rejestr rejestr = new Rejestr();
			// The button is disabled so a second check cannot start while this one runs. This
			// method never enables it again.
			button1.Enabled = false;
			string filepath = "";
			MidaNo.Language.GetApplicationPaths("TEMP", ref filepath);
			filepath += "download.txt";
			// The query carries SubVersion and Version from the registry, and the response is
			// written to download.txt in the TEMP path.
			updateCheck.CreateUpdateThread(Rejestr.AdresSerwisu("http://www.vendor.example/pf/update.php?CD=" + rejestr.SubVersion + "&app=AA&ver=" + rejestr.Version), filepath, true);
		}

		private void button2_Click(object sender, EventArgs e)
		{
			Process.Start("Mailto:info@vendor.example");
		}

		private void SynchronizacjaBaz_Click(object sender, EventArgs e)
		{
			Synchronizacja synchronizacja = new Synchronizacja(tekstyopisow);
			synchronizacja.TopMost = true;
			synchronizacja.Show(this);
			Close();
		}

		/// <summary>
		/// The button's own text is passed to the "what's new" dialog, which is shown modally.
		/// </summary>
		private void CoNowegoWersja_Click(object sender, EventArgs e)
		{
			CoNowego coNowego = new CoNowego(CoNowegoWersja.Text);
			coNowego.ShowDialog();
		}

		/// <summary>
		/// Opens the insertion-parameters dialog modally.
		/// </summary>
		private void button2_Click_1(object sender, EventArgs e)
		{
			AutoCAD_Parametry autoCAD_Parametry = new AutoCAD_Parametry();
			autoCAD_Parametry.runningFromEXE = runningFromEXE;
			// The insertion parameters open with remembering already ticked and no drawing path.
			autoCAD_Parametry.ZapamietajUstawienia.Checked = true;
			autoCAD_Parametry.PathToCadFile = "";
			autoCAD_Parametry.ShowDialog();
		}

		/// <summary>
		/// components owns the image lists, so disposing it frees them before the form itself is
		/// disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates and lays out every control, adds the three tab pages in the order libraries,
		/// settings, about, and wires the Click handlers and Load. The parameters group,
		/// database-language box and status strip are created hidden, and the form is held at
		/// 600x350.
		/// </summary>
		public void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Ustawienia));
			USTAWIENIAOK = new System.Windows.Forms.Button();
			USTAWIENIACancel = new System.Windows.Forms.Button();
			nu_statusStrip1 = new System.Windows.Forms.StatusStrip();
			nu_USTAWIENIAstatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			nu_imageList1 = new System.Windows.Forms.ImageList(this.components);
			FlagsIcon = new System.Windows.Forms.ImageList(this.components);
			symeZa_TabControl1 = new FlatTabControl.FlatTabControl();
			tabPage4 = new System.Windows.Forms.TabPage();
			DB_Info = new System.Windows.Forms.DataGridView();
			tabPage12 = new System.Windows.Forms.TabPage();
			button2 = new System.Windows.Forms.Button();
			groupBox2 = new System.Windows.Forms.GroupBox();
			LoginPassword_Remember = new System.Windows.Forms.CheckBox();
			T_Passwd = new System.Windows.Forms.TextBox();
			T_Login = new System.Windows.Forms.TextBox();
			label4 = new System.Windows.Forms.Label();
			label5 = new System.Windows.Forms.Label();
			groupBox1 = new System.Windows.Forms.GroupBox();
			comboBox3 = new System.Windows.Forms.ComboBox();
			comboBox2 = new System.Windows.Forms.ComboBox();
			comboBox1 = new System.Windows.Forms.ComboBox();
			DB_Language = new System.Windows.Forms.ComboBox();
			USTAWIENIAlabel3 = new System.Windows.Forms.Label();
			label3 = new System.Windows.Forms.Label();
			label2 = new System.Windows.Forms.Label();
			label1 = new System.Windows.Forms.Label();
			USTAWIENIAgroupBox2 = new System.Windows.Forms.GroupBox();
			App_Language = new MidaNo.ComboBoxEx();
			USTAWIENIAlabel4 = new System.Windows.Forms.Label();
			tabPage6 = new System.Windows.Forms.TabPage();
			CoNowegoWersja = new System.Windows.Forms.Button();
			button1 = new System.Windows.Forms.Button();
			CurrentProgVersion = new System.Windows.Forms.Label();
			pictureBox1 = new System.Windows.Forms.PictureBox();
			SymezaAdress = new System.Windows.Forms.LinkLabel();
			rboxLicencja = new MidaNo.SYMEZA_RichTextBox();
			ImageList_TabControl = new System.Windows.Forms.ImageList(this.components);
			DyskiIkony = new System.Windows.Forms.ImageList(this.components);

			nu_statusStrip1.SuspendLayout();
			symeZa_TabControl1.SuspendLayout();
			tabPage4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)DB_Info).BeginInit();
			tabPage12.SuspendLayout();
			groupBox2.SuspendLayout();
			groupBox1.SuspendLayout();
			USTAWIENIAgroupBox2.SuspendLayout();
			tabPage6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
			SuspendLayout();
			USTAWIENIAOK.BackColor = System.Drawing.Color.FromArgb(234, 236, 238);
			USTAWIENIAOK.BackgroundImage = AP2.Properties.Resources.przycisk2;
			USTAWIENIAOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
			USTAWIENIAOK.ForeColor = System.Drawing.Color.Black;
			USTAWIENIAOK.Location = new System.Drawing.Point(186, 288);
			USTAWIENIAOK.Name = "USTAWIENIAOK";
			USTAWIENIAOK.Size = new System.Drawing.Size(102, 23);
			USTAWIENIAOK.TabIndex = 1;
			USTAWIENIAOK.Text = "Ok";
			USTAWIENIAOK.UseVisualStyleBackColor = false;
			USTAWIENIAOK.Click += new System.EventHandler(OK_Click);
			USTAWIENIACancel.AutoEllipsis = true;
			USTAWIENIACancel.BackColor = System.Drawing.Color.FromArgb(234, 236, 238);
			USTAWIENIACancel.BackgroundImage = AP2.Properties.Resources.przycisk2;
			USTAWIENIACancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
			USTAWIENIACancel.ForeColor = System.Drawing.Color.Black;
			USTAWIENIACancel.Location = new System.Drawing.Point(304, 288);
			USTAWIENIACancel.Name = "USTAWIENIACancel";
			USTAWIENIACancel.Size = new System.Drawing.Size(102, 23);
			USTAWIENIACancel.TabIndex = 3;
			USTAWIENIACancel.Text = "Anuluj";
			USTAWIENIACancel.UseCompatibleTextRendering = true;
			USTAWIENIACancel.UseVisualStyleBackColor = false;
			USTAWIENIACancel.Click += new System.EventHandler(Cancel_Click);
			nu_statusStrip1.BackColor = System.Drawing.Color.Transparent;
			nu_statusStrip1.Dock = System.Windows.Forms.DockStyle.Top;
			nu_statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[1] { nu_USTAWIENIAstatusLabel });
			nu_statusStrip1.Location = new System.Drawing.Point(10, 10);
			nu_statusStrip1.Name = "nu_statusStrip1";
			nu_statusStrip1.Size = new System.Drawing.Size(572, 22);
			nu_statusStrip1.TabIndex = 8;
			nu_statusStrip1.Text = "string";
			nu_statusStrip1.Visible = false;
			nu_USTAWIENIAstatusLabel.ForeColor = System.Drawing.Color.Black;
			nu_USTAWIENIAstatusLabel.Name = "nu_USTAWIENIAstatusLabel";
			nu_USTAWIENIAstatusLabel.Size = new System.Drawing.Size(144, 17);
			nu_USTAWIENIAstatusLabel.Text = "nu_USTAWIENIAstatusLabel";
			nu_imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			nu_imageList1.ImageSize = new System.Drawing.Size(16, 16);
			nu_imageList1.TransparentColor = System.Drawing.Color.Transparent;
			FlagsIcon.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("FlagsIcon.ImageStream");
			FlagsIcon.TransparentColor = System.Drawing.Color.Transparent;
			FlagsIcon.Images.SetKeyName(0, "ad.gif");
			FlagsIcon.Images.SetKeyName(1, "ae.gif");
			FlagsIcon.Images.SetKeyName(2, "af.gif");
			FlagsIcon.Images.SetKeyName(3, "ag.gif");
			FlagsIcon.Images.SetKeyName(4, "ai.gif");
			FlagsIcon.Images.SetKeyName(5, "al.gif");
			FlagsIcon.Images.SetKeyName(6, "am.gif");
			FlagsIcon.Images.SetKeyName(7, "an.gif");
			FlagsIcon.Images.SetKeyName(8, "ao.gif");
			FlagsIcon.Images.SetKeyName(9, "ar.gif");
			FlagsIcon.Images.SetKeyName(10, "as.gif");
			FlagsIcon.Images.SetKeyName(11, "at.gif");
			FlagsIcon.Images.SetKeyName(12, "au.gif");
			FlagsIcon.Images.SetKeyName(13, "aw.gif");
			FlagsIcon.Images.SetKeyName(14, "ax.gif");
			FlagsIcon.Images.SetKeyName(15, "az.gif");
			FlagsIcon.Images.SetKeyName(16, "ba.gif");
			FlagsIcon.Images.SetKeyName(17, "bb.gif");
			FlagsIcon.Images.SetKeyName(18, "bd.gif");
			FlagsIcon.Images.SetKeyName(19, "be.gif");
			FlagsIcon.Images.SetKeyName(20, "bf.gif");
			FlagsIcon.Images.SetKeyName(21, "bg.gif");
			FlagsIcon.Images.SetKeyName(22, "bh.gif");
			FlagsIcon.Images.SetKeyName(23, "bi.gif");
			FlagsIcon.Images.SetKeyName(24, "bj.gif");
			FlagsIcon.Images.SetKeyName(25, "bm.gif");
			FlagsIcon.Images.SetKeyName(26, "bn.gif");
			FlagsIcon.Images.SetKeyName(27, "bo.gif");
			FlagsIcon.Images.SetKeyName(28, "br.gif");
			FlagsIcon.Images.SetKeyName(29, "bs.gif");
			FlagsIcon.Images.SetKeyName(30, "bt.gif");
			FlagsIcon.Images.SetKeyName(31, "bv.gif");
			FlagsIcon.Images.SetKeyName(32, "bw.gif");
			FlagsIcon.Images.SetKeyName(33, "by.gif");
			FlagsIcon.Images.SetKeyName(34, "bz.gif");
			FlagsIcon.Images.SetKeyName(35, "ca.gif");
			FlagsIcon.Images.SetKeyName(36, "catalonia.gif");
			FlagsIcon.Images.SetKeyName(37, "cc.gif");
			FlagsIcon.Images.SetKeyName(38, "cd.gif");
			FlagsIcon.Images.SetKeyName(39, "cf.gif");
			FlagsIcon.Images.SetKeyName(40, "cg.gif");
			FlagsIcon.Images.SetKeyName(41, "ch.gif");
			FlagsIcon.Images.SetKeyName(42, "ci.gif");
			FlagsIcon.Images.SetKeyName(43, "ck.gif");
			FlagsIcon.Images.SetKeyName(44, "cl.gif");
			FlagsIcon.Images.SetKeyName(45, "cm.gif");
			FlagsIcon.Images.SetKeyName(46, "cn.gif");
			FlagsIcon.Images.SetKeyName(47, "co.gif");
			FlagsIcon.Images.SetKeyName(48, "cr.gif");
			FlagsIcon.Images.SetKeyName(49, "cs.gif");
			FlagsIcon.Images.SetKeyName(50, "cu.gif");
			FlagsIcon.Images.SetKeyName(51, "cv.gif");
			FlagsIcon.Images.SetKeyName(52, "cx.gif");
			FlagsIcon.Images.SetKeyName(53, "cy.gif");
			FlagsIcon.Images.SetKeyName(54, "cz.gif");
			FlagsIcon.Images.SetKeyName(55, "de.gif");
			FlagsIcon.Images.SetKeyName(56, "dj.gif");
			FlagsIcon.Images.SetKeyName(57, "dk.gif");
			FlagsIcon.Images.SetKeyName(58, "dm.gif");
			FlagsIcon.Images.SetKeyName(59, "do.gif");
			FlagsIcon.Images.SetKeyName(60, "dz.gif");
			FlagsIcon.Images.SetKeyName(61, "ec.gif");
			FlagsIcon.Images.SetKeyName(62, "ee.gif");
			FlagsIcon.Images.SetKeyName(63, "eg.gif");
			FlagsIcon.Images.SetKeyName(64, "eh.gif");
			FlagsIcon.Images.SetKeyName(65, "england.gif");
			FlagsIcon.Images.SetKeyName(66, "er.gif");
			FlagsIcon.Images.SetKeyName(67, "es.gif");
			FlagsIcon.Images.SetKeyName(68, "et.gif");
			FlagsIcon.Images.SetKeyName(69, "europeanunion.gif");
			FlagsIcon.Images.SetKeyName(70, "fam.gif");
			FlagsIcon.Images.SetKeyName(71, "fi.gif");
			FlagsIcon.Images.SetKeyName(72, "fj.gif");
			FlagsIcon.Images.SetKeyName(73, "fk.gif");
			FlagsIcon.Images.SetKeyName(74, "fm.gif");
			FlagsIcon.Images.SetKeyName(75, "fo.gif");
			FlagsIcon.Images.SetKeyName(76, "fr.gif");
			FlagsIcon.Images.SetKeyName(77, "ga.gif");
			FlagsIcon.Images.SetKeyName(78, "gb.gif");
			FlagsIcon.Images.SetKeyName(79, "gd.gif");
			FlagsIcon.Images.SetKeyName(80, "ge.gif");
			FlagsIcon.Images.SetKeyName(81, "gf.gif");
			FlagsIcon.Images.SetKeyName(82, "gh.gif");
			FlagsIcon.Images.SetKeyName(83, "gi.gif");
			FlagsIcon.Images.SetKeyName(84, "gl.gif");
			FlagsIcon.Images.SetKeyName(85, "gm.gif");
			FlagsIcon.Images.SetKeyName(86, "gn.gif");
			FlagsIcon.Images.SetKeyName(87, "gp.gif");
			FlagsIcon.Images.SetKeyName(88, "gq.gif");
			FlagsIcon.Images.SetKeyName(89, "gr.gif");
			FlagsIcon.Images.SetKeyName(90, "gs.gif");
			FlagsIcon.Images.SetKeyName(91, "gt.gif");
			FlagsIcon.Images.SetKeyName(92, "gu.gif");
			FlagsIcon.Images.SetKeyName(93, "gw.gif");
			FlagsIcon.Images.SetKeyName(94, "gy.gif");
			FlagsIcon.Images.SetKeyName(95, "hk.gif");
			FlagsIcon.Images.SetKeyName(96, "hm.gif");
			FlagsIcon.Images.SetKeyName(97, "hn.gif");
			FlagsIcon.Images.SetKeyName(98, "hr.gif");
			FlagsIcon.Images.SetKeyName(99, "ht.gif");
			FlagsIcon.Images.SetKeyName(100, "hu.gif");
			FlagsIcon.Images.SetKeyName(101, "id.gif");
			FlagsIcon.Images.SetKeyName(102, "ie.gif");
			FlagsIcon.Images.SetKeyName(103, "il.gif");
			FlagsIcon.Images.SetKeyName(104, "in.gif");
			FlagsIcon.Images.SetKeyName(105, "io.gif");
			FlagsIcon.Images.SetKeyName(106, "iq.gif");
			FlagsIcon.Images.SetKeyName(107, "ir.gif");
			FlagsIcon.Images.SetKeyName(108, "is.gif");
			FlagsIcon.Images.SetKeyName(109, "it.gif");
			FlagsIcon.Images.SetKeyName(110, "jm.gif");
			FlagsIcon.Images.SetKeyName(111, "jo.gif");
			FlagsIcon.Images.SetKeyName(112, "jp.gif");
			FlagsIcon.Images.SetKeyName(113, "ke.gif");
			FlagsIcon.Images.SetKeyName(114, "kg.gif");
			FlagsIcon.Images.SetKeyName(115, "kh.gif");
			FlagsIcon.Images.SetKeyName(116, "ki.gif");
			FlagsIcon.Images.SetKeyName(117, "km.gif");
			FlagsIcon.Images.SetKeyName(118, "kn.gif");
			FlagsIcon.Images.SetKeyName(119, "kp.gif");
			FlagsIcon.Images.SetKeyName(120, "kr.gif");
			FlagsIcon.Images.SetKeyName(121, "kw.gif");
			FlagsIcon.Images.SetKeyName(122, "ky.gif");
			FlagsIcon.Images.SetKeyName(123, "kz.gif");
			FlagsIcon.Images.SetKeyName(124, "la.gif");
			FlagsIcon.Images.SetKeyName(125, "lb.gif");
			FlagsIcon.Images.SetKeyName(126, "lc.gif");
			FlagsIcon.Images.SetKeyName(127, "li.gif");
			FlagsIcon.Images.SetKeyName(128, "lk.gif");
			FlagsIcon.Images.SetKeyName(129, "lr.gif");
			FlagsIcon.Images.SetKeyName(130, "ls.gif");
			FlagsIcon.Images.SetKeyName(131, "lt.gif");
			FlagsIcon.Images.SetKeyName(132, "lu.gif");
			FlagsIcon.Images.SetKeyName(133, "lv.gif");
			FlagsIcon.Images.SetKeyName(134, "ly.gif");
			FlagsIcon.Images.SetKeyName(135, "ma.gif");
			FlagsIcon.Images.SetKeyName(136, "mc.gif");
			FlagsIcon.Images.SetKeyName(137, "md.gif");
			FlagsIcon.Images.SetKeyName(138, "me.gif");
			FlagsIcon.Images.SetKeyName(139, "mg.gif");
			FlagsIcon.Images.SetKeyName(140, "mh.gif");
			FlagsIcon.Images.SetKeyName(141, "mk.gif");
			FlagsIcon.Images.SetKeyName(142, "ml.gif");
			FlagsIcon.Images.SetKeyName(143, "mm.gif");
			FlagsIcon.Images.SetKeyName(144, "mn.gif");
			FlagsIcon.Images.SetKeyName(145, "mo.gif");
			FlagsIcon.Images.SetKeyName(146, "mp.gif");
			FlagsIcon.Images.SetKeyName(147, "mq.gif");
			FlagsIcon.Images.SetKeyName(148, "mr.gif");
			FlagsIcon.Images.SetKeyName(149, "ms.gif");
			FlagsIcon.Images.SetKeyName(150, "mt.gif");
			FlagsIcon.Images.SetKeyName(151, "mu.gif");
			FlagsIcon.Images.SetKeyName(152, "mv.gif");
			FlagsIcon.Images.SetKeyName(153, "mw.gif");
			FlagsIcon.Images.SetKeyName(154, "mx.gif");
			FlagsIcon.Images.SetKeyName(155, "my.gif");
			FlagsIcon.Images.SetKeyName(156, "mz.gif");
			FlagsIcon.Images.SetKeyName(157, "na.gif");
			FlagsIcon.Images.SetKeyName(158, "nc.gif");
			FlagsIcon.Images.SetKeyName(159, "ne.gif");
			FlagsIcon.Images.SetKeyName(160, "nf.gif");
			FlagsIcon.Images.SetKeyName(161, "ng.gif");
			FlagsIcon.Images.SetKeyName(162, "ni.gif");
			FlagsIcon.Images.SetKeyName(163, "nl.gif");
			FlagsIcon.Images.SetKeyName(164, "no.gif");
			FlagsIcon.Images.SetKeyName(165, "np.gif");
			FlagsIcon.Images.SetKeyName(166, "nr.gif");
			FlagsIcon.Images.SetKeyName(167, "nu.gif");
			FlagsIcon.Images.SetKeyName(168, "nz.gif");
			FlagsIcon.Images.SetKeyName(169, "om.gif");
			FlagsIcon.Images.SetKeyName(170, "pa.gif");
			FlagsIcon.Images.SetKeyName(171, "pe.gif");
			FlagsIcon.Images.SetKeyName(172, "pf.gif");
			FlagsIcon.Images.SetKeyName(173, "pg.gif");
			FlagsIcon.Images.SetKeyName(174, "ph.gif");
			FlagsIcon.Images.SetKeyName(175, "pk.gif");
			FlagsIcon.Images.SetKeyName(176, "pl.gif");
			FlagsIcon.Images.SetKeyName(177, "pm.gif");
			FlagsIcon.Images.SetKeyName(178, "pn.gif");
			FlagsIcon.Images.SetKeyName(179, "pr.gif");
			FlagsIcon.Images.SetKeyName(180, "ps.gif");
			FlagsIcon.Images.SetKeyName(181, "pt.gif");
			FlagsIcon.Images.SetKeyName(182, "pw.gif");
			FlagsIcon.Images.SetKeyName(183, "py.gif");
			FlagsIcon.Images.SetKeyName(184, "qa.gif");
			FlagsIcon.Images.SetKeyName(185, "re.gif");
			FlagsIcon.Images.SetKeyName(186, "ro.gif");
			FlagsIcon.Images.SetKeyName(187, "rs.gif");
			FlagsIcon.Images.SetKeyName(188, "ru.gif");
			FlagsIcon.Images.SetKeyName(189, "rw.gif");
			FlagsIcon.Images.SetKeyName(190, "sa.gif");
			FlagsIcon.Images.SetKeyName(191, "sb.gif");
			FlagsIcon.Images.SetKeyName(192, "sc.gif");
			FlagsIcon.Images.SetKeyName(193, "scotland.gif");
			FlagsIcon.Images.SetKeyName(194, "sd.gif");
			FlagsIcon.Images.SetKeyName(195, "se.gif");
			FlagsIcon.Images.SetKeyName(196, "sg.gif");
			FlagsIcon.Images.SetKeyName(197, "sh.gif");
			FlagsIcon.Images.SetKeyName(198, "si.gif");
			FlagsIcon.Images.SetKeyName(199, "sj.gif");
			FlagsIcon.Images.SetKeyName(200, "sk.gif");
			FlagsIcon.Images.SetKeyName(201, "sl.gif");
			FlagsIcon.Images.SetKeyName(202, "sm.gif");
			FlagsIcon.Images.SetKeyName(203, "sn.gif");
			FlagsIcon.Images.SetKeyName(204, "so.gif");
			FlagsIcon.Images.SetKeyName(205, "sr.gif");
			FlagsIcon.Images.SetKeyName(206, "st.gif");
			FlagsIcon.Images.SetKeyName(207, "sv.gif");
			FlagsIcon.Images.SetKeyName(208, "sy.gif");
			FlagsIcon.Images.SetKeyName(209, "sz.gif");
			FlagsIcon.Images.SetKeyName(210, "tc.gif");
			FlagsIcon.Images.SetKeyName(211, "td.gif");
			FlagsIcon.Images.SetKeyName(212, "tf.gif");
			FlagsIcon.Images.SetKeyName(213, "tg.gif");
			FlagsIcon.Images.SetKeyName(214, "th.gif");
			FlagsIcon.Images.SetKeyName(215, "tj.gif");
			FlagsIcon.Images.SetKeyName(216, "tk.gif");
			FlagsIcon.Images.SetKeyName(217, "tl.gif");
			FlagsIcon.Images.SetKeyName(218, "tm.gif");
			FlagsIcon.Images.SetKeyName(219, "tn.gif");
			FlagsIcon.Images.SetKeyName(220, "to.gif");
			FlagsIcon.Images.SetKeyName(221, "tr.gif");
			FlagsIcon.Images.SetKeyName(222, "tt.gif");
			FlagsIcon.Images.SetKeyName(223, "tv.gif");
			FlagsIcon.Images.SetKeyName(224, "tw.gif");
			FlagsIcon.Images.SetKeyName(225, "tz.gif");
			FlagsIcon.Images.SetKeyName(226, "ua.gif");
			FlagsIcon.Images.SetKeyName(227, "ug.gif");
			FlagsIcon.Images.SetKeyName(228, "um.gif");
			FlagsIcon.Images.SetKeyName(229, "us.gif");
			FlagsIcon.Images.SetKeyName(230, "uy.gif");
			FlagsIcon.Images.SetKeyName(231, "uz.gif");
			FlagsIcon.Images.SetKeyName(232, "va.gif");
			FlagsIcon.Images.SetKeyName(233, "vc.gif");
			FlagsIcon.Images.SetKeyName(234, "ve.gif");
			FlagsIcon.Images.SetKeyName(235, "vg.gif");
			FlagsIcon.Images.SetKeyName(236, "vi.gif");
			FlagsIcon.Images.SetKeyName(237, "vn.gif");
			FlagsIcon.Images.SetKeyName(238, "vu.gif");
			FlagsIcon.Images.SetKeyName(239, "wales.gif");
			FlagsIcon.Images.SetKeyName(240, "wf.gif");
			FlagsIcon.Images.SetKeyName(241, "ws.gif");
			FlagsIcon.Images.SetKeyName(242, "ye.gif");
			FlagsIcon.Images.SetKeyName(243, "yt.gif");
			FlagsIcon.Images.SetKeyName(244, "za.gif");
			FlagsIcon.Images.SetKeyName(245, "zm.gif");
			FlagsIcon.Images.SetKeyName(246, "zw.gif");
			FlagsIcon.Images.SetKeyName(247, "en.gif");

			symeZa_TabControl1.Controls.Add(tabPage4);
			symeZa_TabControl1.Controls.Add(tabPage12);
			symeZa_TabControl1.Controls.Add(tabPage6);
			symeZa_TabControl1.Dock = System.Windows.Forms.DockStyle.Top;
			symeZa_TabControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
			symeZa_TabControl1.ItemSize = new System.Drawing.Size(0, 22);
			symeZa_TabControl1.Location = new System.Drawing.Point(10, 10);
			symeZa_TabControl1.myBackColor = System.Drawing.SystemColors.Control;
			symeZa_TabControl1.Name = "symeZa_TabControl1";
			symeZa_TabControl1.Padding = new System.Drawing.Point(3, 3);
			symeZa_TabControl1.SelectedIndex = 0;
			symeZa_TabControl1.Size = new System.Drawing.Size(572, 272);
			symeZa_TabControl1.TabIndex = 1;
			tabPage4.BackColor = System.Drawing.Color.WhiteSmoke;
			tabPage4.Controls.Add(DB_Info);
			tabPage4.ImageIndex = 0;
			tabPage4.Location = new System.Drawing.Point(4, 26);
			tabPage4.Name = "tabPage4";
			tabPage4.Padding = new System.Windows.Forms.Padding(10);
			tabPage4.Size = new System.Drawing.Size(564, 242);
			tabPage4.TabIndex = 0;
			tabPage4.Text = "Zainstalowane biblioteki";
			DB_Info.AllowUserToAddRows = false;
			DB_Info.AllowUserToDeleteRows = false;
			DB_Info.AllowUserToResizeRows = false;
			DB_Info.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			DB_Info.BackgroundColor = System.Drawing.Color.WhiteSmoke;
			DB_Info.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			DB_Info.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			DB_Info.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
			DB_Info.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
			DB_Info.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
			DB_Info.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.White;
			DB_Info.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
			DB_Info.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			DB_Info.Dock = System.Windows.Forms.DockStyle.Fill;
			DB_Info.EnableHeadersVisualStyles = false;
			DB_Info.Location = new System.Drawing.Point(10, 10);
			DB_Info.Name = "DB_Info";
			DB_Info.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
			DB_Info.RowHeadersDefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			DB_Info.RowHeadersDefaultCellStyle.BackColor = System.Drawing.Color.White;
			DB_Info.RowHeadersDefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
			DB_Info.RowHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.Black;
			DB_Info.RowHeadersDefaultCellStyle.SelectionBackColor = System.Drawing.Color.White;
			DB_Info.RowHeadersDefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
			DB_Info.RowHeadersDefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			DB_Info.RowHeadersVisible = false;
			DB_Info.Size = new System.Drawing.Size(544, 222);
			DB_Info.TabIndex = 15;
			tabPage12.BackColor = System.Drawing.Color.WhiteSmoke;
			tabPage12.Controls.Add(button2);
			tabPage12.Controls.Add(groupBox2);
			tabPage12.Controls.Add(groupBox1);
			tabPage12.Controls.Add(USTAWIENIAgroupBox2);
			tabPage12.ImageIndex = 0;
			tabPage12.Location = new System.Drawing.Point(4, 26);
			tabPage12.Name = "tabPage12";
			tabPage12.Padding = new System.Windows.Forms.Padding(10);
			tabPage12.Size = new System.Drawing.Size(192, 70);
			tabPage12.TabIndex = 1;
			tabPage12.Text = "Ustawienia";
			button2.Location = new System.Drawing.Point(12, 63);
			button2.Name = "button2";
			button2.Size = new System.Drawing.Size(260, 23);
			button2.TabIndex = 21;
			button2.Text = "Wstaw do AutoCAD - parametry";
			button2.UseVisualStyleBackColor = true;
			button2.Click += new System.EventHandler(button2_Click_1);
			groupBox2.Controls.Add(LoginPassword_Remember);
			groupBox2.Controls.Add(T_Passwd);
			groupBox2.Controls.Add(T_Login);
			groupBox2.Controls.Add(label4);
			groupBox2.Controls.Add(label5);
			groupBox2.Location = new System.Drawing.Point(292, 6);
			groupBox2.Name = "groupBox2";
			groupBox2.Size = new System.Drawing.Size(260, 104);
			groupBox2.TabIndex = 20;
			groupBox2.TabStop = false;
			groupBox2.Text = "Login do serwisu www.portal.example";
			LoginPassword_Remember.AutoSize = true;
			LoginPassword_Remember.Location = new System.Drawing.Point(104, 77);
			LoginPassword_Remember.Name = "LoginPassword_Remember";
			LoginPassword_Remember.Size = new System.Drawing.Size(108, 17);
			LoginPassword_Remember.TabIndex = 4;
			LoginPassword_Remember.Text = "Zapamietaj hasło";
			LoginPassword_Remember.UseVisualStyleBackColor = true;
			T_Passwd.AcceptsReturn = true;
			T_Passwd.Location = new System.Drawing.Point(104, 45);
			T_Passwd.Name = "T_Passwd";
			T_Passwd.PasswordChar = '*';
			T_Passwd.Size = new System.Drawing.Size(140, 20);
			T_Passwd.TabIndex = 3;
			T_Login.Location = new System.Drawing.Point(104, 16);
			T_Login.Name = "T_Login";
			T_Login.Size = new System.Drawing.Size(140, 20);
			T_Login.TabIndex = 2;
			label4.AutoSize = true;
			label4.Location = new System.Drawing.Point(6, 52);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(36, 13);
			label4.TabIndex = 1;
			label4.Text = "Hasło";
			label5.AutoSize = true;
			label5.Location = new System.Drawing.Point(6, 23);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(33, 13);
			label5.TabIndex = 0;
			label5.Text = "Login";
			groupBox1.Controls.Add(comboBox3);
			groupBox1.Controls.Add(comboBox2);
			groupBox1.Controls.Add(comboBox1);
			groupBox1.Controls.Add(DB_Language);
			groupBox1.Controls.Add(USTAWIENIAlabel3);
			groupBox1.Controls.Add(label3);
			groupBox1.Controls.Add(label2);
			groupBox1.Controls.Add(label1);
			groupBox1.Location = new System.Drawing.Point(347, 154);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(121, 23);
			groupBox1.TabIndex = 4;
			groupBox1.TabStop = false;
			groupBox1.Text = "Parametry";
			groupBox1.Visible = false;
			comboBox3.FormattingEnabled = true;
			comboBox3.Items.AddRange(new object[8] { "0", "45", "90", "135", "180", "225", "270", "315" });
			comboBox3.Location = new System.Drawing.Point(108, 73);
			comboBox3.Name = "comboBox3";
			comboBox3.Size = new System.Drawing.Size(140, 21);
			comboBox3.TabIndex = 5;
			comboBox3.Text = "0";
			comboBox2.FormattingEnabled = true;
			comboBox2.Items.AddRange(new object[4] { "1,0", "0,5", "0,2", "0,1" });
			comboBox2.Location = new System.Drawing.Point(108, 44);
			comboBox2.Name = "comboBox2";
			comboBox2.Size = new System.Drawing.Size(140, 21);
			comboBox2.TabIndex = 4;
			comboBox2.Text = "1,0";
			comboBox1.FormattingEnabled = true;
			comboBox1.Items.AddRange(new object[3] { "mm", "cm", "m" });
			comboBox1.Location = new System.Drawing.Point(108, 15);
			comboBox1.Name = "comboBox1";
			comboBox1.Size = new System.Drawing.Size(140, 21);
			comboBox1.TabIndex = 3;
			comboBox1.Text = "cm";
			DB_Language.FormattingEnabled = true;
			DB_Language.Location = new System.Drawing.Point(87, 100);
			DB_Language.Name = "DB_Language";
			DB_Language.Size = new System.Drawing.Size(173, 21);
			DB_Language.TabIndex = 3;
			DB_Language.Visible = false;
			USTAWIENIAlabel3.ForeColor = System.Drawing.Color.Black;
			USTAWIENIAlabel3.Location = new System.Drawing.Point(12, 100);
			USTAWIENIAlabel3.Name = "USTAWIENIAlabel3";
			USTAWIENIAlabel3.Size = new System.Drawing.Size(93, 21);
			USTAWIENIAlabel3.TabIndex = 4;
			USTAWIENIAlabel3.Text = "Baza danych";
			USTAWIENIAlabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			USTAWIENIAlabel3.Visible = false;
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(8, 81);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(33, 13);
			label3.TabIndex = 2;
			label3.Text = "Obrót";
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(8, 52);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(34, 13);
			label2.TabIndex = 1;
			label2.Text = "Skala";
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(8, 23);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(56, 13);
			label1.TabIndex = 0;
			label1.Text = "Jednostka";
			USTAWIENIAgroupBox2.BackColor = System.Drawing.Color.WhiteSmoke;
			USTAWIENIAgroupBox2.Controls.Add(App_Language);
			USTAWIENIAgroupBox2.Controls.Add(USTAWIENIAlabel4);
			USTAWIENIAgroupBox2.ForeColor = System.Drawing.Color.Black;
			USTAWIENIAgroupBox2.Location = new System.Drawing.Point(12, 6);
			USTAWIENIAgroupBox2.Name = "USTAWIENIAgroupBox2";
			USTAWIENIAgroupBox2.Size = new System.Drawing.Size(260, 51);
			USTAWIENIAgroupBox2.TabIndex = 2;
			USTAWIENIAgroupBox2.TabStop = false;
			USTAWIENIAgroupBox2.Text = "Język";
			App_Language.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			App_Language.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			App_Language.FormattingEnabled = true;
			App_Language.ImageList = FlagsIcon;
			App_Language.Location = new System.Drawing.Point(108, 19);
			App_Language.Name = "App_Language";
			App_Language.Size = new System.Drawing.Size(140, 21);
			App_Language.TabIndex = 6;
			USTAWIENIAlabel4.ForeColor = System.Drawing.Color.Black;
			USTAWIENIAlabel4.Location = new System.Drawing.Point(8, 19);
			USTAWIENIAlabel4.Name = "USTAWIENIAlabel4";
			USTAWIENIAlabel4.Size = new System.Drawing.Size(93, 21);
			USTAWIENIAlabel4.TabIndex = 6;
			USTAWIENIAlabel4.Text = "Program";
			USTAWIENIAlabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			tabPage6.BackColor = System.Drawing.Color.WhiteSmoke;
			tabPage6.Controls.Add(CoNowegoWersja);
			tabPage6.Controls.Add(button1);
			tabPage6.Controls.Add(CurrentProgVersion);
			tabPage6.Controls.Add(pictureBox1);
			tabPage6.Controls.Add(SymezaAdress);
			tabPage6.Controls.Add(rboxLicencja);
			tabPage6.ImageIndex = 0;
			tabPage6.Location = new System.Drawing.Point(4, 26);
			tabPage6.Name = "tabPage6";
			tabPage6.Padding = new System.Windows.Forms.Padding(3);
			tabPage6.Size = new System.Drawing.Size(192, 70);
			tabPage6.TabIndex = 2;
			tabPage6.Text = "O programie";
			CoNowegoWersja.Location = new System.Drawing.Point(367, 188);
			CoNowegoWersja.Name = "CoNowegoWersja";
			CoNowegoWersja.Size = new System.Drawing.Size(187, 23);
			CoNowegoWersja.TabIndex = 16;
			CoNowegoWersja.Text = "Co nowego w tej wersji programu.";
			CoNowegoWersja.UseVisualStyleBackColor = true;
			CoNowegoWersja.Click += new System.EventHandler(CoNowegoWersja_Click);
			button1.AutoEllipsis = true;
			button1.BackColor = System.Drawing.Color.WhiteSmoke;
			button1.BackgroundImage = AP2.Properties.Resources.przycisk2;
			button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
			button1.ForeColor = System.Drawing.Color.Black;
			button1.Location = new System.Drawing.Point(367, 213);
			button1.Name = "button1";
			button1.Size = new System.Drawing.Size(187, 23);
			button1.TabIndex = 9;
			button1.Text = "Sprawdź aktualizację programu";
			button1.UseCompatibleTextRendering = true;
			button1.UseVisualStyleBackColor = false;
			button1.Click += new System.EventHandler(button1_Click);
			CurrentProgVersion.BackColor = System.Drawing.Color.WhiteSmoke;
			CurrentProgVersion.Font = new System.Drawing.Font("Courier New", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
			CurrentProgVersion.Location = new System.Drawing.Point(358, 148);
			CurrentProgVersion.Name = "CurrentProgVersion";
			CurrentProgVersion.Size = new System.Drawing.Size(196, 35);
			CurrentProgVersion.TabIndex = 15;
			CurrentProgVersion.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			pictureBox1.BackColor = System.Drawing.Color.WhiteSmoke;
			pictureBox1.BackgroundImage = (System.Drawing.Image)resources.GetObject("pictureBox1.BackgroundImage");
			pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			pictureBox1.ImageLocation = "";
			pictureBox1.Location = new System.Drawing.Point(358, 0);
			pictureBox1.Name = "pictureBox1";
			pictureBox1.Size = new System.Drawing.Size(206, 45);
			pictureBox1.TabIndex = 9;
			pictureBox1.TabStop = false;
			SymezaAdress.BackColor = System.Drawing.Color.WhiteSmoke;
			SymezaAdress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
			SymezaAdress.LinkArea = new System.Windows.Forms.LinkArea(92, 16);
			SymezaAdress.Location = new System.Drawing.Point(358, 45);
			SymezaAdress.Name = "SymezaAdress";
			SymezaAdress.Size = new System.Drawing.Size(196, 103);
			SymezaAdress.TabIndex = 14;
			SymezaAdress.TabStop = true;
			SymezaAdress.Text = "SYMEZA SA\r\nul. Przykładowa 1\r\n00-000 Miasto\r\n\r\nTEL: 000 000 00 00\r\nE-mail: info@vendor.example \r\nWWW: www.vendor.example\r\nInfolinia: 0 000 000 000";
			SymezaAdress.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			SymezaAdress.UseCompatibleTextRendering = true;
			rboxLicencja.AutoWordSelection = true;
			rboxLicencja.BackColor = System.Drawing.Color.White;
			rboxLicencja.BorderStyle = System.Windows.Forms.BorderStyle.None;
			rboxLicencja.Dock = System.Windows.Forms.DockStyle.Left;
			rboxLicencja.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
			rboxLicencja.Location = new System.Drawing.Point(3, 3);
			rboxLicencja.Margin = new System.Windows.Forms.Padding(5);
			rboxLicencja.Name = "rboxLicencja";
			rboxLicencja.ReadOnly = true;
			rboxLicencja.Size = new System.Drawing.Size(352, 64);
			rboxLicencja.TabIndex = 13;
			rboxLicencja.Text = "";
			ImageList_TabControl.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("ImageList_TabControl.ImageStream");
			ImageList_TabControl.TransparentColor = System.Drawing.Color.Transparent;
			ImageList_TabControl.Images.SetKeyName(0, "bullet_triangle_blue.png");
			DyskiIkony.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("DyskiIkony.ImageStream");
			DyskiIkony.TransparentColor = System.Drawing.Color.Transparent;
			DyskiIkony.Images.SetKeyName(0, "unknown.png");
			DyskiIkony.Images.SetKeyName(1, "harddisk.png");
			DyskiIkony.Images.SetKeyName(2, "2.png");
			DyskiIkony.Images.SetKeyName(3, "harddisk_network.png");
			DyskiIkony.Images.SetKeyName(4, "plytka2.png");
			DyskiIkony.Images.SetKeyName(5, "harddisk_error.png");
			DyskiIkony.Images.SetKeyName(6, "user.png");
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			BackColor = System.Drawing.Color.WhiteSmoke;
			BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			ClientSize = new System.Drawing.Size(592, 316);
			Controls.Add(symeZa_TabControl1);
			Controls.Add(nu_statusStrip1);
			Controls.Add(USTAWIENIACancel);
			Controls.Add(USTAWIENIAOK);
			ForeColor = System.Drawing.Color.Black;
			Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			MaximizeBox = false;
			MaximumSize = new System.Drawing.Size(600, 350);
			MinimizeBox = false;
			MinimumSize = new System.Drawing.Size(600, 350);
			Name = "Ustawienia";
			Padding = new System.Windows.Forms.Padding(10);
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "SYMEZA Archispace Assistant";
			Load += new System.EventHandler(Ustawienia_Load);
			nu_statusStrip1.ResumeLayout(false);
			nu_statusStrip1.PerformLayout();
			symeZa_TabControl1.ResumeLayout(false);
			tabPage4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)DB_Info).EndInit();
			tabPage12.ResumeLayout(false);
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			USTAWIENIAgroupBox2.ResumeLayout(false);
			tabPage6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
