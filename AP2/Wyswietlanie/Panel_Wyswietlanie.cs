/*
 * Shows the content of a selected tree node as tabs: the SQL helper lists the data types a node
 * holds, and each tab is built by reflection from a class named after its type, with the photo
 * type "12" placed first. A split container holds the tab control above a preview pane. The pane
 * collapses for text-like tabs and otherwise shows the first picture found. Context-menu handlers
 * find the clicked ListViewButton in a FlowLayoutPanel by the panel's Tag, then insert that file
 * into AutoCAD or Revit, save a copy, or add it to the recent-items panel. The SQL helper, texts
 * object and control panel are set through properties and are read without null checks.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Text;

using FlatTabControl;
using MidaNo;

using ClassDefinition;
using PAA_Autodesk;
using Ionic.Zip;

namespace Wyswietlanie
{
	public class Panel_Wyswietlanie : System.Windows.Forms.UserControl
	{
		#region "variables"	//----------------------------------------------------------------
			
			//variables
			private MidaNo.SQL sq = new MidaNo.SQL();
			/// <summary>
			/// Supplies the localized tab captions; TabControl_Haupt_SelectedIndexChanged_1
			/// compares tab Text against these to decide whether the preview pane is shown.
			/// </summary>
			private MidaNo.Multilangue tekstyopisow;
			/// <summary>
			/// Filled once by GetClassName together with DataTypeDefinitionID: the type id at index
			/// i there maps to the class-name suffix at index i here.
			/// </summary>
			private ArrayList DataTypeDefinition		= new ArrayList();
			private ArrayList DataTypeDefinitionID	= new ArrayList();
			/// <summary>
			/// Read for its DataBaseComboBox selection, and used to report a missing database file
			/// or a CAD program that is not running.
			/// </summary>
			private PanelControl.PAA_Panel_Control	panel_control;	//panel sterujacy
			private OstatnioUzywane.PAA_Panel_OstatnioUzywane	panel_ostatnio_uzywane;
			/// <summary>
			/// Built by CreateLogoTabPage with the Name "OFirmiE/", and re-added to the main tab
			/// control after a refresh when missing; null when the company query returns no rows.
			/// </summary>
			public TabPage TabPaege_OFirmie;
			/// <summary>
			/// Contact tab cached by TR_View_AfterSelect_Refresh, so it is built once and then
			/// reused on later refreshes.
			/// </summary>
			public TabPage TabKontakt;
			/// <summary>
			/// Preview object wired to picPreview1; ShowDataFromDatabase creates one if it is still
			/// null.
			/// </summary>
			private Preview	picture_full_view;
			/// <summary>
			/// Static, so it is shared by every instance. AutoCAD_Insert uses it to pick the
			/// external-process path or the in-process Autodesk_Class path, and InsertDrawing uses
			/// it to pick the failure message.
			/// </summary>
			public static bool runningFromEXE = false;	//true jak program uruchomiony z exe, false jak uruchomiony z DLL
			/// <summary>
			/// Set by the context-menu handlers just before InsertDrawing, from the registry or
			/// from the parameters dialog, and passed on to the AutoCAD send call.
			/// </summary>
			public ProgZew.ACAD_block_params blockParams;
		#endregion
		#region "public properties"	//-----------------------------------------------------

			[System.ComponentModel.Description("Wskaż panel kontrolny")]
			[System.ComponentModel.Category("Appearance")]
			[System.ComponentModel.DisplayName("Panel Kontrolny")]
			public PanelControl.PAA_Panel_Control PanelKontrolny
			{
				get{
				return panel_control;
				}
				set{
				panel_control = value;
				}
			}


			[System.ComponentModel.DisplayName("Panel Ostatnio używane")]
			[System.ComponentModel.Description("Wskaż panel Ostatnio Używane")]
			[System.ComponentModel.Category("Appearance")]
			public OstatnioUzywane.PAA_Panel_OstatnioUzywane PanelOstatnioUzywane
			{
				get{
				return panel_ostatnio_uzywane;
				}
				set{
				panel_ostatnio_uzywane = value;
				}
			}

			/// <summary>
			/// Adds the company page, a contact tab and picture tabs for company ID. act_ID goes by
			/// ref to FillKontakt before it is used for the picture tabs, so any change made there
			/// carries over.
			/// </summary>
			public void CreateTabPage_About(long ID,long act_ID)
			{
				ClassDefinition.CLASS_KONTAKT_III CD = new ClassDefinition.CLASS_KONTAKT_III(sq,tekstyopisow,true);
				TabPage tbpKontakt = CD.FillKontakt(ref act_ID);
				tbpKontakt.ImageIndex = 0;
				// The key matches the Name given in CreateLogoTabPage, so the company page is not
				// added a second time.
				if( TabControl_Haupt.TabPages.IndexOfKey("OFirmiE/")<0)
				{
					if(TabPaege_OFirmie!=null)TabControl_Haupt.TabPages.Add(TabPaege_OFirmie);
				}
				if(TabControl_Haupt.TabPages.IndexOfKey("tbpKONTAKT")<0)
				{
					TabControl_Haupt.TabPages.Add(tbpKontakt);
				}
				//	show documents
				DataTable TabVwer=new DataTable();
				sq.GetData_AboutFirma(ref ID,ref TabVwer);
				DataRowCollection rows = TabVwer.Rows;
				string typeID;
				foreach (DataRow dr in rows)
				{
					// Column 3 of the company rows holds the data type id, which is compared here
					// as a string.
					typeID = dr[3].ToString();
					if(typeID=="7" | typeID=="11")
					{
						// The path argument is a backslash followed by the company ID, not a tree
						// path.
						TabPage tbpZdjecia0 = Reklasyfikacja(act_ID,typeID,false,"\\"+ID.ToString(),false,false);
						tbpZdjecia0.ImageIndex = 0;
						switch(typeID)
						{
							case "7":
								tbpZdjecia0.Text = tekstyopisow.zdjecia;
								break;
							case "11":
								tbpZdjecia0.Text = tekstyopisow.opisy;
								break;
						}
						if(typeID!="11")
						{
							TabControl_Haupt.TabPages.Add(tbpZdjecia0);
						}
					}
				}
			}
			/// <summary>
			/// Clears every tab and hides the preview pane. The refresh methods call it before they
			/// rebuild, which also removes the two designer placeholder pages.
			/// </summary>
			public void AddEmptyPage()
			{
				TabControl_Haupt.TabPages.Clear();
				this.splitContainer1.Panel2Collapsed = true;
			}
			/// <summary>
			/// Copies the file to the temp folder and opens the copy with the shell, so the stored
			/// file itself is not opened. Errors go to a message box.
			/// </summary>
			public void BrowseDWF(string filePathOrg,string rozsz)
			{
				//wstawianie do AutoCAD
				try
				{
					//	kopiowanie pliku- wstawianie usunie rozszerzenie
					string filePathCopy="";
					if(! KopiujPlikDoWstawienia(filePathOrg, ref filePathCopy,rozsz))
					{
						MessageBox.Show("Tworzenie pliku tymczasowego nie powiodło się!");
					return;
					}
					// Process.Start with a file path opens it in the program registered for its
					// extension.
					System.Diagnostics.Process.Start(filePathCopy);	//otwiera plik DWF
				}
				catch(System.Exception ex)
				{
					MessageBox.Show("Browse DWF:"+ex.Message);
				}
			}

			/// <summary>
			/// The check ignores case: "a.DWG" with ".dwg" stays "a.DWG", and "a" becomes "a.dwg".
			/// Every string ends with an empty string, so an empty rozsz leaves the path unchanged.
			/// </summary>
			public static string AppendFileExt(string filePathOrg,string rozsz)
			{
				string filePathCopy = filePathOrg;
				if(! filePathOrg.ToUpper().EndsWith(rozsz.ToUpper()))
				{
					filePathCopy += rozsz;
				}
				return filePathCopy;
			}
			/// <summary>
			/// Returns true only when a Revit handle is found, the temp copy succeeds and
			/// SendToRevit does not throw. Any exception gives false.
			/// </summary>
			public bool Revit_Insert(string filePathOrg,string ext)
			{
				IntPtr ptrCadLoc = new IntPtr();
				ProgZew.ProgZew pZ = new ProgZew.ProgZew();
				pZ.ProgramUruchomiony("Revit",ref ptrCadLoc);

				// new IntPtr() is zero, so a zero handle means no running Revit was found.
				if (ptrCadLoc!=new IntPtr())
				{//jesli tak wstawia plik do rysunku
				
					try
					{
					//	kopiowanie pliku- wstawianie usunie rozszerzenie
						string filePathCopy="";
						if(! KopiujPlikDoWstawienia(filePathOrg, ref filePathCopy,ext))
						{
							return false;
						}
						else
						{
							pZ.SendToRevit(ref ptrCadLoc,ref filePathCopy);
							return true;
						}
					}
					catch
					{
					}
				}
				return false;
			}
			/// <summary>
			/// Asks for a folder, extracts every entry into it with overwrite, and stores the
			/// folder for next time. It then points filePathOrg at folder + "\\" + tbsName with no
			/// extension, and the caller inserts that name with ".dwg". Returns false only when the
			/// dialog is cancelled; a missing .dwg only produces a message.
			/// </summary>
			public bool InsertFromZip(string tbsName,ref string filePathOrg,ref string rozsz)
			{
				string zipFullPath = filePathOrg;
				AP2.Rejestr r = new AP2.Rejestr();
				string UZpath = r.UnzipFolder;
				FolderBrowserDialog fbd=new FolderBrowserDialog();
				MidaNo.Rejestr rej = new MidaNo.Rejestr();
				string txt="";
				// The prompt is Polish when the program language is "pl", and English otherwise.
				if(rej.Program_Language=="pl")
				{
					txt = "Wstawiany rysunek zawiera odwołania do dodatkowych plików, które muszą znajdować się w tym samym folderze co rysunek docelowy. Wybierz ten folder.";
				}
				else
				{
					txt = "Drawing is linked with additional files, which you have to store in the folder containing target drawing. Select folder for these files.";
				}
				fbd.Description = txt;
				fbd.ShowNewFolderButton=true;
				// Starts from the folder used for the previous unzip.
				fbd.SelectedPath = UZpath;
				DialogResult res= fbd.ShowDialog();
				if(res==DialogResult.OK)
				{
					UZpath = fbd.SelectedPath;
					using (ZipFile zip = ZipFile.Read(zipFullPath))
					{
						foreach (ZipEntry e in zip)
						{
							e.Extract(UZpath, ExtractExistingFileAction.OverwriteSilently);
						}
					}
					r.UnzipFolder =UZpath;
					filePathOrg = UZpath + "\\" + tbsName;
					// The name is checked with ".dwg" because InsertDrawing inserts the unpacked
					// drawing under that extension.
					if(! System.IO.File.Exists(filePathOrg + ".dwg"))
					{
						MessageBox.Show("Brak pliku:\n"+filePathOrg+".dwg");
					}
					return true;
				}
				return false;
			}
			/// <summary>
			/// This overload always copies the file to the temp folder first.
			/// </summary>
			public bool AutoCAD_Insert(string filePathOrg,string ext)
			{
				return AutoCAD_Insert(filePathOrg, ext,true);
			}
			
			public bool AutoCAD_Insert(string filePathOrg,string ext,bool copyToTemp)
			{
				if(runningFromEXE)
				{
					return AutoCAD_InsertFromEXE(filePathOrg,ext,copyToTemp);
				}
				else return AutoCAD_InsertFromDLL(filePathOrg,ext,copyToTemp);
			}
			/// <summary>
			/// Returns false with no message when AutoCAD is not running, and InsertDrawing then
			/// reports it. When copyToTemp is false, the original path with its extension is sent
			/// directly, as for files unpacked from a zip.
			/// </summary>
			private bool AutoCAD_InsertFromEXE(string filePathOrg,string ext,bool copyToTemp)
			{
				ProgZew.ProgZew pZ = new ProgZew.ProgZew();
				bool isAcadRunning = pZ.ACAD_Started();
				if(isAcadRunning)	//	sprawdza czy AutoCAD jest odpalony
				{//jesli tak wstawia plik do rysunku
				
					try
					{
					//	kopiowanie pliku- wstawianie usunie rozszerzenie
						string filePathCopy=AppendFileExt(filePathOrg,ext);
						// The braced block belongs to the inner if, so the message and the return
						// happen only when copying fails.
						if(copyToTemp)
							if(! KopiujPlikDoWstawienia(filePathOrg, ref filePathCopy,ext))
						{
							MessageBox.Show("Tworzenie pliku docelowego nie powiodło się!");
							return false;
						}

						// The control is sent behind while AutoCAD takes the drawing and is
						// brought forward afterwards. An exception from the send skips
						// BringToFront and returns false.
						this.SendToBack();	//make this win to back
						bool ok = pZ.SendToACAD(filePathCopy,blockParams);	//	wstawia plik do rysunku w AutoCAD-zie
						this.BringToFront();	//make this win to top

						if(! ok)
						{
							MessageBox.Show("Wstawianie do AutoCAD-a nie powiodło się!");
						}
						return ok;
					}
					catch(Exception)
					{
						return false;
					}
				}
				else
				{
					return false;
				}
			}
			/// <summary>
			/// Same steps as the EXE path, but with no check that AutoCAD is running; the insert
			/// goes through Autodesk_Class inside the host process.
			/// </summary>
			private bool AutoCAD_InsertFromDLL(string filePathOrg,string ext,bool copyToTemp)
			{
				try
				{
					bool ok;
					//	kopiowanie pliku- wstawianie usunie rozszerzenie
					string filePathCopy = AppendFileExt(filePathOrg,ext);
					if(copyToTemp)
						if(! KopiujPlikDoWstawienia(filePathOrg, ref filePathCopy,ext))
					{
						MessageBox.Show("Tworzenie pliku docelowego nie powiodło się!");
						return false;
					}
					this.SendToBack();	//make this win to back
					Autodesk_Class acl = new Autodesk_Class();
					ok = acl.SendToACAD_DLL(filePathCopy,blockParams);	//	wstawia plik do rysunku w AutoCAD-zie
					this.BringToFront();	//make this win to top

					if(! ok)
					{
						MessageBox.Show("Wstawianie do AutoCAD-a nie powiodło się!");
					}
					return ok;
				}
				catch(Exception)
				{
					return false;
				}
			}
			/// <summary>
			/// Copies the file into the Temp folder as its name plus ext, over an existing copy with
			/// the same name. TempFolder is joined to the file name without a separator, so it must
			/// end with one.
			/// </summary>
			public bool KopiujPlikDoWstawienia(string filePathOrg, ref string filePathCopy,string ext)
			{
				//	zestawia ścieżkę do nowego pliku
				try
				{
					// The name is taken at this system's separator, so the path's backslashes
					// become that first.
					FileInfo fi = new FileInfo(filePathOrg.Replace('\\', Path.DirectorySeparatorChar));
					// Filled by GetApplicationPaths with the application's "Temp" folder, which is
					// created when missing.
					string TempFolder = "";
					MidaNo.Language.GetApplicationPaths("Temp",ref TempFolder);
					if(! Directory.Exists(TempFolder))
					{
						Directory.CreateDirectory(TempFolder);
					}
					// A missing original returns false without copying, and any exception also
					// gives false.
					if(fi.Exists)
					{
						// For example, fi.Name "door" with ext ".dwg" gives TempFolder +
						// "door.dwg", and "door.dwg" stays as it is.
						filePathCopy = Panel_Wyswietlanie.AppendFileExt(TempFolder+fi.Name,ext);
						// The copy is made anew over an earlier one, so a changed original or
						// another file of the same name is not inserted from an old copy.
						File.Copy(filePathOrg, filePathCopy, true);
						// Success is judged by whether the copy exists after File.Copy.
						fi = new FileInfo(filePathCopy);
						if(fi.Exists)
						{
							return true;
						}
						else
						{
							return false;
						}
					}
					else
					{
						return false;
					}
				}
				catch
				{
					return false;
				}
			}
		#endregion


		/// <summary>
		/// The preview object is pointed at picPreview1 so that it draws into the lower pane.
		/// </summary>
		public Panel_Wyswietlanie()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			picture_full_view = new Preview();
			picture_full_view.picPreview1 = picPreview1;
		}

		/// <summary>
		/// Builds the company page from the first row of GetFirstLevelTyp, reading objid and nodeid
		/// as long. Exceptions from building the page are swallowed.
		/// </summary>
		public void RecreateOFirmie()
		{
			DataTable TabVwer=new DataTable();
			sq.GetFirstLevelTyp(ref TabVwer);
			DataRowCollection rows = TabVwer.Rows;
			if(rows.Count>0)
			{
				DataRow dr = rows[0];
				long ID = (long)dr["objid"];
				long act_ID =(long)dr["nodeid"];
				try
				{
					CreateLogoTabPage(ref act_ID,ref ID,  "dobre");
				}
				catch
				{
				}
			}
		}
		/// <summary>
		/// Builds a company page holding a nested FlatTabControl with one sub-tab for each distinct
		/// type id in column 3. Row types 7, 11, 7 give two sub-tabs. With no rows the field is set
		/// to null, so the refresh methods skip the page.
		/// </summary>
		public TabPage CreateLogoTabPage(ref long act_ID,ref long ID, string SelectedText)
		{

			//	show documents
			
			DataTable TabVwer=new DataTable();
			sq.GetData_AboutFirma(ref ID,ref TabVwer);
			DataRowCollection rows = TabVwer.Rows;
			if(rows.Count>0)
			{
				TabPaege_OFirmie = new TabPage();
				TabPaege_OFirmie.Name="OFirmiE/";
				TabPaege_OFirmie.Text=tekstyopisow.o_firmie;
				FlatTabControl.FlatTabControl a_TabControl = new FlatTabControl.FlatTabControl();
				TabPaege_OFirmie.Controls.Add(a_TabControl);
				a_TabControl.Dock=DockStyle.Fill;
				// Type ids already given a sub-tab, so repeated rows of one type are skipped.
				System.Collections.ArrayList TypyOpis = new ArrayList();//trzymam opisy, żeby nie dublować

				string typeID;
				TabPage tbpOpisy;
				foreach (DataRow dr in rows)
				{
					typeID = dr[3].ToString();
					if(TypyOpis.IndexOf(typeID)<0)
					{
						tbpOpisy = Reklasyfikacja(act_ID,typeID,false,"\\"+ID.ToString(),false,false);
						a_TabControl.TabPages.Add(tbpOpisy);
						TypyOpis.Add(typeID);
					}
				}
				return TabPaege_OFirmie;
			}
			else
			{
				TabPaege_OFirmie = null;
				return null;
			}
		}
		/// <summary>
		/// Setting a new preview object re-wires it to picPreview1 so it keeps drawing into the
		/// lower pane.
		/// </summary>
		public Preview PICTURE_FULL_VIEW
		{
			get{
			return picture_full_view;
			}
			set{
			picture_full_view = value;
			if(picture_full_view!=null)picture_full_view.picPreview1 = picPreview1;
			}
		}
		public MidaNo.Multilangue TEKSTYOPISOW
		{
			get
			{
				return tekstyopisow;
			}
			set
			{
				tekstyopisow = value;
			}
		}
		public MidaNo.SQL DB_SQL
		{
			get
			{
				return sq;
			}
			set
			{
				sq = value;
			}
		}

		/// <summary>
		/// Unpacks every entry of a fixed archive into a fixed folder, using the library's default
		/// handling of existing files.
		/// </summary>
		public void testUnzip()
		{
			string zipToUnpack = @"D:\ARCHISPACE\CD\TORRAVEL\ARCHISPACE\objdata\460342\460342";
			string unpackDirectory = @"c:\testzip\";
			using (ZipFile zip = ZipFile.Read(zipToUnpack))
			{
				foreach (ZipEntry e in zip)
				{
					e.Extract(unpackDirectory);
				}
			}
		}


		/// <summary>
		/// Refreshes from the favourites tree. Each node's Tag holds a database path and its
		/// SelectedImageKey a language. The current language is switched for the rebuild and
		/// restored at SkipAll, and the tab control is hidden while pages are added.
		/// </summary>
		public void TR_View_ULUBIONE_AfterSelect_Refresh(TreeNode tr)
		{
			string sql_lang = sq.ActualLang;
			string SelectedText="";
			// Remembers the caption of the selected tab, except the contact tab, so a tab with the
			// same caption is selected again after the rebuild. Empty means the first tab.
			if(this.TabControl_Haupt.SelectedTab!=null && this.TabControl_Haupt.SelectedTab.Name!="tbpKONTAKT")
			{
				SelectedText = this.TabControl_Haupt.SelectedTab.Text;
			}
			this.TabControl_Haupt.Visible=false;
			if( tr!=null && tr.Name!=null && tr.Name.Length>0)
			{
				sq.ActualLang = tr.SelectedImageKey;
				AddEmptyPage();
				DataTable TabVwer=new DataTable();
				// A folder (its name starts with "[") is not a node id and would fail
				// Convert.ToInt64, so only an empty page is shown.
				if(tr.Name.IndexOf("[")==0)
				{
					AddEmptyPage();
					goto SkipAll;
				}
				long nodeID = System.Convert.ToInt64( tr.Name);
				// Reconnects only when the node's database path differs from the current one. A
				// failed connection goes straight to SkipAll.
				if(sq.Path_BazaDanych != (string)tr.Tag)
				{
					if(! sq.ConnectDB((string)tr.Tag))
					{//jesli coś poszło nie tak
						goto SkipAll;
					}
					sq.ActualLang = tr.SelectedImageKey;
					sq.SetObjectDataPath(sq.Path_BazaDanych);
				}

				// FileExist also rejects a zero-length database file.
				if(FileExist(sq.Path_BazaDanych))
				{
					sq.PodajTyptDanychJakieZawieraWezel(nodeID,ref TabVwer);
				}
				else
				{
					panel_control.noDataBaseTabPage(sq.Path_BazaDanych);
					goto SkipAll;
				}

				DataRowCollection rows = TabVwer.Rows;
				bool ShowTabs=false;
				// Sub-tabs are requested only when the node holds more than one data type.
				if(rows.Count>1)ShowTabs=true;

				string FullTreePath = tr.FullPath;
				//rusz tablicy
				int i=0;
				bool PicturesNotEmpty = false;
				// The first loop adds the tab for the first row of type "12", then breaks; i
				// counts the rows passed before it. For types 3, 12, 5, i is 1, that row is
				// removed, and tabs 3 and 5 follow the photo tab.
				foreach (DataRow dr in rows)
				{
					try
					{
						string typeID=dr["typeid"].ToString();
						if(typeID=="12")
						{
					//=zdjęcia
							TabPage tbp_Zdjecia = Reklasyfikacja(nodeID,dr["typeid"].ToString(),ShowTabs,FullTreePath,true,true);
							TabControl_Haupt.TabPages.Add(tbp_Zdjecia);
							PicturesNotEmpty = true;
							break;
						}
						i++;
					}
					catch{}
				}

				if(PicturesNotEmpty)
				{
					// DataRowCollection.RemoveAt removes the row from the table, so the second
					// loop does not add the photo tab again.
					rows.RemoveAt(i);
				}

				foreach (DataRow dr in rows)
				{
					try
					{
						TabPage tbp = Reklasyfikacja(nodeID,dr["typeid"].ToString(),ShowTabs,FullTreePath,true,true);
						TabControl_Haupt.TabPages.Add(tbp);
					}
					catch{}
				}
				if(TabControl_Haupt.TabPages.IndexOfKey("OFirmiE/")<0)
				{
					if(TabPaege_OFirmie!=null)TabControl_Haupt.TabPages.Add(TabPaege_OFirmie);
				}
				if(TabControl_Haupt.TabPages.IndexOfKey("tbpKONTAKT")<0)
				{
					ClassDefinition.CLASS_KONTAKT_III CD = new ClassDefinition.CLASS_KONTAKT_III(sq,tekstyopisow,true);
					TabPage tbpKontakt = CD.FillKontakt(ref nodeID);
					if(tbpKontakt!=null)TabControl_Haupt.TabPages.Add(tbpKontakt);
					
				}



			}

			// Starts on the first tab, then moves to the first tab whose caption matches the
			// remembered one. With no match it stays on the first tab.
			this.TabControl_Haupt.SelectedIndex=0;
			foreach(TabPage tbp in TabControl_Haupt.TabPages)
			{
				if(tbp.Text ==  SelectedText || SelectedText.Length == 0)
				{
					TabControl_Haupt.SelectTab(tbp);

					break;
				}
				
			}

		// Every goto and the normal path end here, so the tab control is shown again and the
		// previous language restored.
		SkipAll:
			this.TabControl_Haupt.Visible=true;
			sq.ActualLang = sql_lang;
		}

		/// <summary>
		/// Refreshes from the main tree on the current connection. Pages go through
		/// Reklasyfikacja_Part_II, which can lift drawing sub-tabs to the top level. A root node
		/// also gets the company page, or the help tab when the database entry is the user-library
		/// sync one. The selection handler then sets the preview pane.
		/// </summary>
		public void TR_View_AfterSelect_Refresh(TreeNode tr)
		{
			string SelectedText="";
			// The company page is excluded here as well, so its caption is never reselected.
			if(this.TabControl_Haupt.SelectedTab!=null && this.TabControl_Haupt.SelectedTab.Name!="tbpKONTAKT" & this.TabControl_Haupt.SelectedTab.Name!="OFirmiE/")
			{
				SelectedText = this.TabControl_Haupt.SelectedTab.Text;
			}
			if( tr!=null && tr.Name!=null && tr.Name.Length>0)
			{
				this.TabControl_Haupt.Visible=false;
				this.splitContainer1.Panel2Collapsed = true;
				AddEmptyPage();
				DataTable TabVwer=new DataTable();
				long nodeID = System.Convert.ToInt64( tr.Name);
				if(FileExist(sq.Path_BazaDanych))
				{
					sq.PodajTyptDanychJakieZawieraWezel(nodeID,ref TabVwer);
				}
				else
				{
					panel_control.noDataBaseTabPage(sq.Path_BazaDanych);
					goto SkipAll;
				}
				DataRowCollection rows = TabVwer.Rows;
				bool ShowTabs=false;
				if(rows.Count>1)ShowTabs=true;

				string FullTreePath = tr.FullPath;

				//pobierz typ wezla
				string TypWezla = sq.PodajTypWezela(nodeID);



				// The caption of the selected database entry decides whether the company page or
				// the help tab is shown at the root.
				MidaNo.ComboBoxExItem CBItem = (MidaNo.ComboBoxExItem)panel_control.DataBaseComboBox.SelectedItem;
				
				
				
				//rusz tablicy
				int i=0;
				bool PicturesNotEmpty = false;
				foreach (DataRow dr in rows)
				{
					try
					{
						string typeID=dr["typeid"].ToString();
						if(typeID=="12")
						{
							//=zdjęcia
							TabPage tbp_Zdjecia = Reklasyfikacja(nodeID,dr["typeid"].ToString(),ShowTabs,FullTreePath,true,true);
							Reklasyfikacja_Part_II(ref TabControl_Haupt, ref tbp_Zdjecia,ref TypWezla);
							PicturesNotEmpty=true;
							break;
						}
						i++;
					}
					catch{}
				}


				if(PicturesNotEmpty)
				{
					rows.RemoveAt(i);
				}
				foreach (DataRow dr in rows)
				{
					try
					{
							TabPage tbp = Reklasyfikacja(nodeID,dr["typeid"].ToString(),ShowTabs,FullTreePath,true,true);
							Reklasyfikacja_Part_II(ref TabControl_Haupt, ref tbp,ref TypWezla);
					}
					catch{}
				}
				
				
				// Only a root node (no parent) gets the company page, which is built on first need
				// through RecreateOFirmie.
				if(tr.Parent==null && TabControl_Haupt.TabPages.IndexOfKey("OFirmiE/")<0)
				{
					if(TabPaege_OFirmie==null)
					{
						RecreateOFirmie();
					}
					if(TabPaege_OFirmie!=null && CBItem.Text.IndexOf(tekstyopisow.sync_Biblioteki_użytkowników_w_serwisie_wwwarchispacepl)<0)
					{
						TabControl_Haupt.TabPages.Add(TabPaege_OFirmie);
					}
				}

				if(TabControl_Haupt.TabPages.IndexOfKey("tbpKONTAKT")<0)
				{
					if(TabKontakt!=null)
					{
						TabControl_Haupt.TabPages.Add(TabKontakt);
					}
					else
					{
						ClassDefinition.CLASS_KONTAKT_III CD = new ClassDefinition.CLASS_KONTAKT_III(sq,tekstyopisow,true);
						// Built once with this node's ID and then served from the TabKontakt
						// cache.
						TabKontakt = CD.FillKontakt(ref nodeID);
						if(TabKontakt!=null)TabControl_Haupt.TabPages.Add(TabKontakt);
					}
				}
				//add help from sync on the root
				if(tr.Parent==null & CBItem.Text.IndexOf(tekstyopisow.sync_Biblioteki_użytkowników_w_serwisie_wwwarchispacepl)>=0)
				{
					var tbp=new TabPage();
					CreateTabPage_Pomoc(ref tbp);
					if(TabControl_Haupt.TabPages.IndexOfKey("Pomoc")<0)
					{
						TabControl_Haupt.TabPages.Add(tbp);
					}
				}

			}
			foreach(TabPage tbp in TabControl_Haupt.TabPages)
			{
				if(tbp.Text ==  SelectedText || SelectedText.Length == 0)
				{
					TabControl_Haupt.SelectTab(tbp);

					break;
				}
				
			}

		SkipAll:
			TabControl_Haupt_SelectedIndexChanged_1(null, null);
			this.TabControl_Haupt.Visible=true;
		}


		/// <summary>
		/// Builds an HTML help page. The head embeds the CSS resource, and the body is the file
		/// "Synchronizacja" + language + ".htm", falling back to the EN file. The result is written
		/// under the common application-data folder with "help" appended to the name and loaded
		/// into a WebBrowser. Errors are swallowed, leaving the tab partly filled.
		/// </summary>
		public void CreateTabPage_Pomoc(ref TabPage tbp)
		{
			try
			{
				tbp.Text = tekstyopisow.sync_Pomoc;
				tbp.Name = "Pomoc";
		
				var wb = new System.Windows.Forms.WebBrowser();
				tbp.Controls.Add(wb);
				wb.Dock = System.Windows.Forms.DockStyle.Fill;

				Rejestr r = new Rejestr();
				string lang = r.Program_Language;
				string path = Rejestr.ProgramInstallFolder;
				path+="\\AppData\\HTML\\";
				string fileName = "Synchronizacja"+lang+".htm";
				if(! File.Exists(path+fileName))
				{
					fileName = "SynchronizacjaEN.htm";
				}

				StreamReader sr;

				// read in css file
				System.Reflection.Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();
				// The stylesheet comes from a resource embedded in the executing assembly, not
				// from the install folder.
				System.IO.Stream file = thisExe.GetManifestResourceStream("AP2.Resources.Style_CSS.as.css");
				sr = new StreamReader(file, Encoding.UTF8);
				string cssContent = sr.ReadToEnd();
				sr.Close();


				string strPageEncoding =
					"<!DOCTYPE html PUBLIC \" -//W3C//DTD XHTML 1.0 Transitional//EN\" \"DTD/xhtml1-transitional.dtd\">" +
					"<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" /><style type = \"text/css\">" 
					+ cssContent + " </style></head>" +
					"\t<body>";
				// Read contents of selected path file and write to temporary file
				sr = new StreamReader(path+fileName, System.Text.Encoding.Default);
				string allContent = sr.ReadToEnd();
				sr.Close();

				string tempDir = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
					+ @"\SYMEZA\Archispace Assistant\Temp";
				tempDir = tempDir + @"\";
				Directory.CreateDirectory(tempDir);
				StreamWriter sw = new StreamWriter(tempDir+fileName+"help", false);
				sw.Write(strPageEncoding);
				sw.Write(allContent);
				sw.Close();
				
				// Load HTML file
				Uri u = new Uri(tempDir+fileName+"help");
				wb.Url = u;
				wb.Refresh(WebBrowserRefreshOption.Completely);
			}
			catch{}
		}

		/// <summary>
		/// Tabs whose caption equals one of the localized text-type captions collapse the preview.
		/// Any other tab opens the pane and shows its first picture.
		/// </summary>
		public void TabControl_Haupt_SelectedIndexChanged_1(object sender, System.EventArgs e)
		{
			FlatTabControl.FlatTabControl tbc = this.TabControl_Haupt;
			TabPage tbp = tbc.SelectedTab;
			if(tbp!=null)
			{
				if(tbp.Text==(tekstyopisow.brak_danych) || tbp.Text==(tekstyopisow.danetechniczne) || tbp.Text==(tekstyopisow.kalkulacje) || tbp.Text == (tekstyopisow.kontakt) || tbp.Text==(tekstyopisow.o_firmie) || tbp.Text==(tekstyopisow.opisy) || tbp.Text==(tekstyopisow.sync_Pomoc) || tbp.Text==(tekstyopisow.pliki))
				{
					this.splitContainer1.Panel2Collapsed = true;
				}
				else
				{
					this.splitContainer1.Panel2Collapsed = false;
					TabControl_Haupt_SelectedIndexChanged_ShowFirstPicture(this.TabControl_Haupt);
				}
			}
		}
		/// <summary>
		/// The type comparison is exact. For any other sender it selects the first top-level tab
		/// that has a picture. For the main tab control it previews the selected tab only, which is
		/// the path taken from the handler above.
		/// </summary>
		public void TabControl_Haupt_SelectedIndexChanged_ShowFirstPicture(object sender)
		{
			FlatTabControl.FlatTabControl tab_control;
			System.Windows.Forms.TabPage tbp;

			if(sender.GetType() != this.TabControl_Haupt.GetType())	//jesli Sender nie jest TabControlem
			{
				tab_control = this.TabControl_Haupt;
				foreach(TabPage tbp0 in tab_control.TabPages)
				{
					if(FirstPicture(tbp0))
					{
						tab_control.SelectTab(tbp0);
						this.splitContainer1.Panel2Collapsed = false;
						break;
					}
				}
			}
			else
			{
				tab_control = (FlatTabControl.FlatTabControl)sender;
				tbp = tab_control.SelectedTab;
				FirstPicture(tbp);
			}

		}

		/// <summary>
		/// Walks a page's controls in order. The first nested FlatTabControl sends the search into
		/// its selected tab and returns that result. A Picture_Lista with controls previews its
		/// first button: image ArrText[3], caption ArrText[2] plus " - " + ArrText[1] when present.
		/// "Door" and "D1" give "Door - D1". The new instances only supply types to compare.
		/// </summary>
		private bool FirstPicture(TabPage tbp)
		{
			if(tbp!=null)
			{
				FlatTabControl.FlatTabControl tbPkontr = new FlatTabControl.FlatTabControl();
				Picture_Lista tbBkontr = new Picture_Lista();
				foreach(Control cp in tbp.Controls)
				{	//lista kontrolek na stronie
					if(cp.GetType()==tbPkontr.GetType())
					{//jak jest zakladka, to przechodzi do niej
						tbPkontr= (FlatTabControl.FlatTabControl)cp;
						TabPage tbp1 = tbPkontr.SelectedTab;
						return FirstPicture(tbp1);
					}
					else if(cp.GetType() == tbBkontr.GetType())	//jak napotka Listę przycisków
					{
						tbBkontr = (Picture_Lista)cp;
						if( tbBkontr.flowLayoutPanel1!=null && tbBkontr.flowLayoutPanel1.Controls.Count >=1)
						{
							ListViewButton BTT = (ListViewButton)tbBkontr.flowLayoutPanel1.Controls[0];		//pobiera przycisk
							this.picPreview1.SetImage(BTT.ArrText[3]);	//ustawia labele i
							string str = BTT.ArrText[2];
							if( BTT.ArrText[1]!=null)str = BTT.ArrText[2] + " - " +BTT.ArrText[1];
							this.picPreview1.SetText(str);
							this.picPreview1.BringToFront();
							this.picPreview1.Dock = DockStyle.Fill;
							splitContainer1.Panel2Collapsed=false;
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Public entry point that builds one data-type tab; it hands everything on to
		/// ShowDataFromDatabase.
		/// </summary>
		public TabPage Reklasyfikacja(long act_id, string id,bool robic_zakładki, string FullTreePath, bool EventMove, bool EventClick )
		{
			return ShowDataFromDatabase(act_id,id, robic_zakładki, FullTreePath, EventMove, EventClick);
		}

		/// <summary>
		/// Maps the type id to a name through GetClassName and loads "Wyswietlanie_Typy.CLASS_" +
		/// NAME with Type.GetType. That lookup, without an assembly name, searches only the calling
		/// assembly and the core library. The class is built with the SQL helper, texts,
		/// picPreview1 and preview object, and its CreateComponent(six args) returns the TabPage.
		/// An unknown class offers an update and returns null.
		/// </summary>
		private TabPage ShowDataFromDatabase(long act_id,string id, bool robic_zakładki, string FullTreePath, bool EventMove, bool EventClick)
		{
			#region "utworzenie obiektu picture_full_view"
			if(picture_full_view == null)
			{
				picture_full_view = new Preview();
				picture_full_view.ownerForm = this;
			}
			#endregion
			DataTable TabVwer=new DataTable();
			//wyszukaj dokumenty
			string Klasa = "Wyswietlanie_Typy.CLASS_"+GetClassName(id).ToUpper();//nazywanie klasy
			Type klasa = Type.GetType(Klasa);
			if(klasa != null)
			{
				if(picture_full_view.ownerForm == null)
				{
					picture_full_view.ownerForm = this;
				}
				// Fills TabVwer with the node's sub-objects of this type, using the current
				// connection and language.
				sq.ListaPodobiektow_NodeID( ref act_id, ref id, ref TabVwer, ref sq.sqlconn,  ref sq.ActualLang);
			
				// ObjDataPath must be set before the type class is built, since it receives the
				// same SQL helper.
				sq.ObjDataPath = sq.Path_BazaDanychOBJ;

				Object[] constructorArgs = new Object[4];
				constructorArgs[0] = sq;
				constructorArgs[1] = this.tekstyopisow;
				constructorArgs[2] = this.picPreview1;
				constructorArgs[3] = this.picture_full_view;

				Object obj = System.Activator.CreateInstance(klasa,constructorArgs);
			
				Object[] args = new Object[6];
				args[0] = TabVwer;
				args[1] = act_id;
				args[2] = robic_zakładki;
				args[3] = FullTreePath;
				args[4] = EventMove;
				args[5] = EventClick;

				System.Reflection.MethodInfo createComponent = obj.GetType().GetMethod("CreateComponent");
				TabPage tp =(TabPage)createComponent.Invoke(obj, args);
				tp.ImageIndex = 0;
				return tp;
			}
			else
			{
				// On Yes, an update check thread starts; its address is built from the registry's
				// SubVersion and Version, and it downloads to download.txt in the TEMP folder.
				if(DialogResult.Yes==MessageBox.Show(
					"Ta wersja programu nie obsługuje niektórych obiektów. \n"+
					"Czy chcesz pobrać aktualizację?"
					,"SYMEZA Archispace Assistant", MessageBoxButtons.YesNo,MessageBoxIcon.Question))
				{
					PanelControl.UpdateCheck uc = new PanelControl.UpdateCheck();
					AP2.Rejestr rej = new AP2.Rejestr();
					string DownloadFilePath="";
					MidaNo.Language.GetApplicationPaths("TEMP",ref DownloadFilePath);
					DownloadFilePath+="download.txt";
					uc.CreateUpdateThread(MidaNo.Rejestr.AdresSerwisu("http://updates.example/pf/update.php?CD="+rej.SubVersion+"&app=AA&ver="+rej.Version),DownloadFilePath,true);
				}
				return null;
			}
		}
		
		/// <summary>
		/// The lists load on the first call. An empty type table leaves Count at 0, so the query
		/// runs again on each call. An unknown ID returns the string "null", which then goes
		/// through the same class lookup.
		/// </summary>
		private string GetClassName(string ID)
		{
			if(DataTypeDefinition.Count == 0)
			{//jeżeli lista pusta, tj przed tym nie była wywołana
				DataTable TabVwer=new DataTable();
				sq.GetTypeDefinition(ref TabVwer);
				DataRowCollection rows = TabVwer.Rows ;
				foreach (DataRow dr in rows)
				{
					DataTypeDefinitionID.Add(dr[0].ToString());
					DataTypeDefinition.Add(dr[1].ToString());
				}
			}
			int i = DataTypeDefinitionID.IndexOf(ID);
			if(i>=0)
			{
				return DataTypeDefinition[i].ToString();
			}
			return "null";
		}
		/// <summary>
		/// For drawing catalog and folder node types, the sub-tabs of the page's inner
		/// FlatTabControl are added straight to TabControl_Haupt. A WebBrowser child adds the page
		/// itself instead. "Typ not found" adds nothing, and every other type adds the page whole.
		/// </summary>
		public void Reklasyfikacja_Part_II(ref FlatTabControl.FlatTabControl tab_control,  ref TabPage tbs,ref string TypWezla)
		{
			switch(TypWezla)
			{
				case "DrawingCatalog":
				case "DrawingFolder":
				case "DetailDrawingCatalog":
				case "PatternDrawingCatalog":
				case "DetailDrawingFolder":
				case "PatternDrawingFolder":
					try
					{
						Control cnt;
						FlatTabControl.FlatTabControl tc;
							foreach(object ob in tbs.Controls)
							{
								cnt = (Control)ob;
								string Typ = cnt.GetType().Name;
								switch(Typ)
								{
									case "WebBrowser":
			//to raczej niemożliwe, ale nie mam pomysłu jak to przepisać inaczej
										TabControl_Haupt.TabPages.Add(tbs);
										break;
									default:
										// Any child other than a WebBrowser is cast to
										// FlatTabControl; a failed cast ends the loop through the
										// catch below.
										tc = (FlatTabControl.FlatTabControl)cnt;
										foreach(TabPage tbp1 in tc.TabPages)
										{
											TabControl_Haupt.TabPages.Add(tbp1);
										}
										break;

								}
							}
					}
					catch
					{
					}
					break;
				case "Typ not found":
					break;
				default:
					TabControl_Haupt.TabPages.Add(tbs);
					break;
			}
		}
		public bool FileExist(string path)
		{
			return FileExists(path);
		}
		/// <summary>
		/// False for a null path, a missing file or a zero-length file.
		/// </summary>
		public static bool FileExists(string path)
		{
			if(path!=null)
			{
				FileInfo fi = new FileInfo(path);
				if(fi.Exists && fi.Length>0)return true;
			}
			return false;
		}
		#region "Menu_Podręczne for ListViewButton"

		/// <summary>
		/// Saves a copy of the clicked file. The source is ArrText[5] + "\\" + Name, and the
		/// extension is the first GetFileExtension row, or ".dwg" when there is none. The suggested
		/// name is ArrText[2] + " " + ArrText[1], or only ArrText[1] for the sync library. An
		/// existing target is overwritten, and errors are silent.
		/// </summary>
		private void zapiszJakoToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{//~Jak jest błąd, nic się nie dzieje

				SaveFileDialog SF = new SaveFileDialog();
				SF.Title = "SYMEZA Archispace Assistant " + this.tekstyopisow.zapisz_jako;
				ToolStripMenuItem TSMI = (ToolStripMenuItem) sender;
				ContextMenuStrip CMS = (ContextMenuStrip)TSMI.GetCurrentParent();
				// The panel is the control the menu was opened on, or else the panel stored in the
				// menu's Tag.
				FlowLayoutPanel FLP = (FlowLayoutPanel)(CMS.SourceControl ?? CMS.Tag);
			
				for(int i=0;i<FLP.Controls.Count;i++)
				{
					// The panel's Tag holds the Name of the clicked button, which is how that
					// button is found among the panel's controls.
					if(FLP.Controls[i].Name== (string)FLP.Tag)
					{
						ListViewButton LVB = (ListViewButton)FLP.Controls[i];
						string sourceFile = LVB.ArrText[5] + "\\"+LVB.Name;
						long objid = Convert.ToInt64(LVB.ArrText[6]);
						//------------------
						System.Data.DataTable dt = new DataTable();
						sq.GetFileExtension(ref objid, ref dt);
						string CBplatforma = sq.GetPlatformName(ref objid);
						if(CBplatforma.Length == 0)
						{
							CBplatforma = "CAD";
						}
						string rozsz = ".dwg";
						if(dt.Rows.Count>0)
						{
							rozsz = "." + (string)dt.Rows[0][0];
						}
						// ".dwg" becomes "dwg", which gives the filter "DWG |*.dwg".
						string rozszBig = rozsz.Substring(1);
						SF.Filter = rozszBig.ToUpper() + " |*"+rozsz;
						//------------------------
						MidaNo.ComboBoxExItem CBItem = (MidaNo.ComboBoxExItem)panel_control.DataBaseComboBox.SelectedItem;

						//set full file name to save
						if(CBItem.Text.IndexOf(tekstyopisow.sync_Biblioteki_użytkowników_w_serwisie_wwwarchispacepl)<0)
						{
							SF.FileName = LVB.ArrText[2] + " " + LVB.ArrText[1];
						}
						else
						{
							SF.FileName = LVB.ArrText[1];
						}
						SF.FileName = SF.FileName + rozsz;
						//remove unwanted characters
						SF.FileName = SF.FileName.Replace('\\', '-');
						SF.FileName = SF.FileName.Replace('/', '-');
						SF.FileName = SF.FileName.Replace('@', '-');
						SF.FileName = SF.FileName.Replace('%', '-');
						SF.FileName = SF.FileName.Replace('^', '-');
						SF.FileName = SF.FileName.Replace('&', '-');
						SF.FileName = SF.FileName.Replace('*', '-');
						SF.FileName = SF.FileName.Replace('(', '-');
						SF.FileName = SF.FileName.Replace(')', '-');
						SF.FileName = SF.FileName.Replace('"','-');
						SF.FileName = SF.FileName.Replace('|', '-');
						SF.FileName = SF.FileName.Replace('~', '-');
						//	wyświetla okno zapis jako..
						if(DialogResult.OK == SF.ShowDialog())
						{
							//	set file name to save
							string destinationFile = SF.FileName;	
							//	copy file
							System.IO.File.Copy(sourceFile, destinationFile, true);
						}
					}
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Writes "platform|.ext" into ArrText[0], for example "AutoCAD|.dwg", and
		/// GetFileInfoFromButton splits it back.
		/// </summary>
		private void UstawRozszerzenie(ref string[] ArrText)
		{
			//ustaw rozszerzenie
			long objid = Convert.ToInt64(ArrText[6]);
			
			string platforma = sq.GetPlatformName(ref objid);
			System.Data.DataTable dt = new DataTable();
			sq.GetFileExtension(ref objid, ref dt);

			string rozsz = ".dwg";
			if(dt.Rows.Count>0)
			{
				rozsz = "." + (string)dt.Rows[0][0];
			}
			ArrText[0] = platforma + "|" + rozsz;
		}
		/// <summary>
		/// Inserts the button's file. Only AutoCAD, ADT and Revit platforms go on. DWF files open
		/// in a viewer after confirmation. ZIP files are unpacked and inserted as .dwg without a
		/// temp copy. Success adds the file to the recent panel and refocuses this control. A
		/// cancelled unzip shows nothing.
		/// </summary>
		public void InsertDrawing(ListViewButton tbs)
		{
			long objID;
			string filePathOrg;
			string platforma;
			string rozsz;
			
			GetFileInfoFromButton(tbs, out objID, out filePathOrg, out platforma, out rozsz);
			
			// The stored name may lack its extension, so the extension is added when the bare path
			// is missing or empty.
			if(! FileExist(filePathOrg))
			{
				filePathOrg = AppendFileExt(filePathOrg, rozsz);
			}
			if(platforma!="AutoCAD" && platforma != "ADT" && platforma != "Revit")
			{
				MessageBox.Show("Ten plik nie jest skojarzony z żadnym programem CAD. \nJeżeli chcesz go użyć, skorzystaj z funkcji 'Zapisz jako'.","SYMEZA Archispace Assistant",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			
			if(rozsz.ToUpper() == ".DWF")
			{
				DealWithDWF(filePathOrg,rozsz);
				return;
			}
			bool ok=false;
			bool zipIsError=false;
			if(rozsz.ToUpper() == ".ZIP")
			{
				if(InsertFromZip(tbs.Name,ref filePathOrg,ref rozsz))
				{
					rozsz=".dwg";
					ok = AutoCAD_Insert(filePathOrg,rozsz,false);
				}
				else
				{
					zipIsError = true;
				}
			}
			else if(platforma == "Revit")
			{
				ok = Revit_Insert(filePathOrg,rozsz);
			}
			else
			{
				ok = AutoCAD_Insert(filePathOrg,rozsz);
			}
			if(! zipIsError)
			{
				if(ok)
				{
					string name = tbs.ArrText[2];
					if(tbs.ArrText[1]!=null)
					{
						name += "\n" + tbs.ArrText[1];
					}
					if(panel_ostatnio_uzywane!=null)
					{
						panel_ostatnio_uzywane.DB_SQL = sq;
						panel_ostatnio_uzywane.OstatnioUzywane_DodajDo(tbs.PiBo.Image, name, tbs.ArrText);
					}
					this.Focus();
					return;
				}
				else
				{
					if(runningFromEXE)
					{
					panel_control.CadNotRunMessage(platforma);
					}
					else
					{
						MessageBox.Show("błąd wstawienia pliku");
					}
				}
			}
		}
		/// <summary>
		/// Refreshes ArrText[0] from the database and splits it at the first '|'. With
		/// "AutoCAD|.dwg", platforma is "AutoCAD", and rozsz starts at index 8 with length 12 - 7 -
		/// 1 = 4, giving ".dwg".
		/// </summary>
		public void GetFileInfoFromButton(ListViewButton tbs, out long objID, out string filePathOrg, out string platforma, out string rozsz)
		{
			objID = Convert.ToInt64(tbs.ArrText[6]);
			filePathOrg = tbs.ArrText[5] + "\\"+tbs.Name;
			//zestaw rozszerzenie pliku
			UstawRozszerzenie(ref tbs.ArrText);

			platforma = tbs.ArrText[0].Substring(0,tbs.ArrText[0].IndexOf("|"));
			rozsz= tbs.ArrText[0].Substring(tbs.ArrText[0].IndexOf("|")+1,tbs.ArrText[0].Length-platforma.Length-1);
		}
		/// <summary>
		/// Same split for a recent-items button, but ArrText[0] is used as stored, with no database
		/// lookup.
		/// </summary>
		public void GetFileInfoFromButton(LastViewButton tbs, out long objID, out string filePathOrg, out string platforma, out string rozsz)
		{
			objID = Convert.ToInt64(tbs.ArrText[6]);
			filePathOrg = tbs.ArrText[5] + "\\"+tbs.Name;

			platforma = tbs.ArrText[0].Substring(0,tbs.ArrText[0].IndexOf("|"));
			rozsz= tbs.ArrText[0].Substring(tbs.ArrText[0].IndexOf("|")+1,tbs.ArrText[0].Length-platforma.Length-1);
		}
		/// <summary>
		/// Opens the DWF only after OK in the confirmation box.
		/// </summary>
		public void DealWithDWF(string filePathOrg,string rozsz)
		{
			string msgDWF = tekstyopisow.msg_Kliknij_OK_aby_otworzyc_DWF;
			if(DialogResult.OK == MessageBox.Show(msgDWF,"SYMEZA Archispace Assistant",MessageBoxButtons.OKCancel,MessageBoxIcon.Information))
			{
				BrowseDWF(filePathOrg,rozsz);
			}
		}
		/// <summary>
		/// Inserts the clicked drawing with the block parameters saved in the registry.
		/// </summary>
		private void MenuPodreczne_WstawDo_Click(object sender, System.EventArgs e)
		{
			try
			{//~if .Parent = null or returns not what is expected, the program crashes

				ToolStripMenuItem TSMI = (ToolStripMenuItem) sender;
				ContextMenuStrip CMS = (ContextMenuStrip)TSMI.GetCurrentParent();
				FlowLayoutPanel FLP = (FlowLayoutPanel)(CMS.SourceControl ?? CMS.Tag);
			
				for(int i=0;i<FLP.Controls.Count;i++)
				{
					if(FLP.Controls[i].Name== (string)FLP.Tag)
						//Names of Controls Parent.Controls[Index] (FlowLayoutPanel) and CMS (CMS.SourceControl) as FlowLayoutPanel are the same, so Tag=name of Draw, that was clicked
					{
						ListViewButton LVB = (ListViewButton)FLP.Controls[i];
						blockParams = ProgZew.ProgZew.GetBlockParametersFromRegistry();
						InsertDrawing(LVB);
					}
				}
			}
			catch{}
		}
		/// <summary>
		/// Inserts with block parameters taken from the dialog, where the remember-settings box
		/// starts unchecked. Cancel skips the insert.
		/// </summary>
		private void MenuPodreczne_WstawDoParametry_Click(object sender, EventArgs e)
		{
			try
			{//~if .Parent = null or returns not what is expected, the program crashes

				ToolStripMenuItem TSMI = (ToolStripMenuItem) sender;
				ContextMenuStrip CMS = (ContextMenuStrip)TSMI.GetCurrentParent();
				FlowLayoutPanel FLP = (FlowLayoutPanel)(CMS.SourceControl ?? CMS.Tag);
			
				for(int i=0;i<FLP.Controls.Count;i++)
				{
					if(FLP.Controls[i].Name== (string)FLP.Tag)
						//Names of Controls Parent.Controls[Index] (FlowLayoutPanel) and CMS (CMS.SourceControl) as FlowLayoutPanel are the same, so Tag=name of Draw, that was clicked
					{
						ListViewButton LVB = (ListViewButton)FLP.Controls[i];
						ProgZew.AutoCAD_Parametry acp = new ProgZew.AutoCAD_Parametry();
						acp.ZapamietajUstawienia.Checked = false;
						if(acp.ShowDialog()==DialogResult.OK)
						{
							blockParams = acp.GetBlockParametersFromDialog();
							InsertDrawing(LVB);
						}
					}
				}
			}
			catch{}
		}

		/// <summary>
		/// Adds the clicked button to the recent panel under ArrText[2], followed by a newline and
		/// ArrText[1] when present. The SQL helper and texts are handed over first.
		/// </summary>
		private void dodajDoOstatnioUżywanychToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{//~if .Parent = null or returns not what is expected, the program crashes

				ToolStripMenuItem TSMI = (ToolStripMenuItem) sender;
				ContextMenuStrip CMS = (ContextMenuStrip)TSMI.GetCurrentParent();
				FlowLayoutPanel FLP = (FlowLayoutPanel)(CMS.SourceControl ?? CMS.Tag);
				
				if(panel_ostatnio_uzywane!=null)
				{
					panel_ostatnio_uzywane.DB_SQL=sq;
					panel_ostatnio_uzywane.TEKSTYOPISOW = tekstyopisow;
				}
				
				for(int i=0;i<FLP.Controls.Count;i++)
				{
					if(FLP.Controls[i].Name== (string)FLP.Tag)
					{
						ListViewButton LVB = (ListViewButton)FLP.Controls[i];
						string name = LVB.ArrText[2];
						if(LVB.ArrText[1]!=null)
						{
							name += "\n" + LVB.ArrText[1];
						}
						panel_ostatnio_uzywane.OstatnioUzywane_DodajDo(LVB.PiBo.Image, name, LVB.ArrText);
					}
				}
			}
			catch
			{
			}
		}
#endregion

#region "Component Designer generated code"
		private System.ComponentModel.IContainer components;
		public FlatTabControl.FlatTabControl TabControl_Haupt;
		private TabPage tabPage1;
		private TabPage tabPage2;
		/// <summary>
		/// Disposes the designer container, which holds the context menu and the image list.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: the tab control sits in the upper pane of splitContainer1 and
		/// picPreview1 in the lower one. The tab control's SelectedIndexChanged event is wired to
		/// the preview handler.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Panel_Wyswietlanie));
			this.TabControl_Haupt = new FlatTabControl.FlatTabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.button1 = new System.Windows.Forms.Button();
			this.MenuPodreczne = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.MenuPodreczne_WstawDo = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuPodreczne_WstawDoParametry = new System.Windows.Forms.ToolStripMenuItem();
			this.dodajDoOstatnioUżywanychToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.zapiszJakoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.Ikony_Pliki = new System.Windows.Forms.ImageList(this.components);
			this.picPreview1 = new Picture_Preview5();
			this.TabControl_Haupt.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.MenuPodreczne.SuspendLayout();
			this.SuspendLayout();
			// 
			// TabControl_Haupt
			// 
			this.TabControl_Haupt.Controls.Add(this.tabPage1);
			this.TabControl_Haupt.Controls.Add(this.tabPage2);
			this.TabControl_Haupt.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TabControl_Haupt.Location = new System.Drawing.Point(0, 0);
			this.TabControl_Haupt.Margin = new System.Windows.Forms.Padding(0);
			this.TabControl_Haupt.myBackColor = System.Drawing.Color.WhiteSmoke;
			this.TabControl_Haupt.Name = "TabControl_Haupt";
			this.TabControl_Haupt.SelectedIndex = 0;
			this.TabControl_Haupt.Size = new System.Drawing.Size(419, 163);
			this.TabControl_Haupt.TabIndex = 12;
			this.TabControl_Haupt.SelectedIndexChanged += new System.EventHandler(this.TabControl_Haupt_SelectedIndexChanged_1);
			// 
			// tabPage1
			// 
			this.tabPage1.Location = new System.Drawing.Point(4, 25);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(411, 134);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "tabPage1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// tabPage2
			// 
			this.tabPage2.Location = new System.Drawing.Point(4, 25);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(411, 134);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "tabPage2";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.TabControl_Haupt);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.picPreview1);
			this.splitContainer1.Size = new System.Drawing.Size(419, 297);
			this.splitContainer1.SplitterDistance = 163;
			this.splitContainer1.TabIndex = 13;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(319, 48);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 0;
			this.button1.Text = "button1";
			this.button1.UseVisualStyleBackColor = true;
			// 
			// MenuPodreczne
			// 
			this.MenuPodreczne.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuPodreczne_WstawDo,
            this.MenuPodreczne_WstawDoParametry,
            this.dodajDoOstatnioUżywanychToolStripMenuItem,
            this.zapiszJakoToolStripMenuItem});
			this.MenuPodreczne.Name = "ContextMenu";
			this.MenuPodreczne.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.MenuPodreczne.Size = new System.Drawing.Size(241, 92);
			// 
			// MenuPodreczne_WstawDo
			// 
			this.MenuPodreczne_WstawDo.Name = "MenuPodreczne_WstawDo";
			this.MenuPodreczne_WstawDo.Size = new System.Drawing.Size(240, 22);
			this.MenuPodreczne_WstawDo.Text = "Wstaw do systemu CAD";
			this.MenuPodreczne_WstawDo.Click += new System.EventHandler(this.MenuPodreczne_WstawDo_Click);
			// 
			// MenuPodreczne_WstawDoParametry
			// 
			this.MenuPodreczne_WstawDoParametry.Name = "MenuPodreczne_WstawDoParametry";
			this.MenuPodreczne_WstawDoParametry.Size = new System.Drawing.Size(240, 22);
			this.MenuPodreczne_WstawDoParametry.Text = "Wstaw do AutoCAD - parametry";
			this.MenuPodreczne_WstawDoParametry.Click += new System.EventHandler(this.MenuPodreczne_WstawDoParametry_Click);
			// 
			// dodajDoOstatnioUżywanychToolStripMenuItem
			// 
			this.dodajDoOstatnioUżywanychToolStripMenuItem.Name = "dodajDoOstatnioUżywanychToolStripMenuItem";
			this.dodajDoOstatnioUżywanychToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
			this.dodajDoOstatnioUżywanychToolStripMenuItem.Text = "Dodaj do ostatnio używanych";
			this.dodajDoOstatnioUżywanychToolStripMenuItem.Click += new System.EventHandler(this.dodajDoOstatnioUżywanychToolStripMenuItem_Click);
			// 
			// zapiszJakoToolStripMenuItem
			// 
			this.zapiszJakoToolStripMenuItem.Name = "zapiszJakoToolStripMenuItem";
			this.zapiszJakoToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
			this.zapiszJakoToolStripMenuItem.Text = "Zapisz jako ...";
			this.zapiszJakoToolStripMenuItem.Click += new System.EventHandler(this.zapiszJakoToolStripMenuItem_Click);
			// 
			// Ikony_Pliki
			// 
			this.Ikony_Pliki.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("Ikony_Pliki.ImageStream")));
			this.Ikony_Pliki.TransparentColor = System.Drawing.Color.Transparent;
			this.Ikony_Pliki.Images.SetKeyName(0, "default.gif");
			this.Ikony_Pliki.Images.SetKeyName(1, "doc.gif");
			this.Ikony_Pliki.Images.SetKeyName(2, "dwg.gif");
			this.Ikony_Pliki.Images.SetKeyName(3, "exe.gif");
			this.Ikony_Pliki.Images.SetKeyName(4, "pdf.gif");
			this.Ikony_Pliki.Images.SetKeyName(5, "pps.gif");
			this.Ikony_Pliki.Images.SetKeyName(6, "xls.gif");
			this.Ikony_Pliki.Images.SetKeyName(7, "zip.gif");
			// 
			// picPreview1
			// 
			this.picPreview1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(163)))), ((int)(((byte)(228)))));
			this.picPreview1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.picPreview1.Location = new System.Drawing.Point(0, 0);
			this.picPreview1.Margin = new System.Windows.Forms.Padding(0);
			this.picPreview1.Name = "picPreview1";
			this.picPreview1.Padding = new System.Windows.Forms.Padding(1);
			this.picPreview1.Size = new System.Drawing.Size(419, 130);
			this.picPreview1.TabIndex = 0;
			// 
			// Panel_Wyswietlanie
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.Controls.Add(this.splitContainer1);
			this.Name = "Panel_Wyswietlanie";
			this.Size = new System.Drawing.Size(419, 297);
			this.TabControl_Haupt.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.MenuPodreczne.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		
		#region "Component Designer variables and objects declaration"
		
		/// <summary>
		/// Context menu whose items expect the FlowLayoutPanel in SourceControl or Tag, and the
		/// clicked button's Name in that panel's Tag.
		/// </summary>
		public System.Windows.Forms.ContextMenuStrip MenuPodreczne;
		private System.Windows.Forms.ToolStripMenuItem MenuPodreczne_WstawDo;
		public System.Windows.Forms.ToolStripMenuItem MenuPodreczne_WstawDoParametry;
		/// <summary>
		/// File-type icons in a fixed order, keyed by the names set in InitializeComponent.
		/// </summary>
		public System.Windows.Forms.ImageList Ikony_Pliki;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.ToolStripMenuItem dodajDoOstatnioUżywanychToolStripMenuItem;
		private ToolStripMenuItem zapiszJakoToolStripMenuItem;
		/// <summary>
		/// Its second panel holds the preview and is collapsed whenever the selected tab has no
		/// picture to show.
		/// </summary>
		public SplitContainer splitContainer1;
		public Picture_Preview5 picPreview1;

		#endregion
	}
}
