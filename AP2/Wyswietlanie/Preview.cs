/*
 * Builds the thumbnail buttons of a product list from database rows and handles how those buttons
 * are used. Hovering shows the item's image and name in the panel's preview box. A left click
 * inserts the item's file into AutoCAD or Revit and adds it to the recently used items. A right
 * click opens either a photo window or the context menu. CreateImageButtons stores each item's
 * data in the button's ArrText array, which the handlers read back later, and they find the owning
 * Panel_Wyswietlanie by walking up the control parents and keep it in ownerForm.
 */
using System;
using System.Windows;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using OstatnioUzywane;
using MidaNo;
using ProgZew;

namespace Wyswietlanie
{
    public class Preview
    {
        /// <summary>
        /// Set by tsb_Click and tsb_MouseDown from the clicked button's ancestors; PictureFullView
        /// reads it, so it must be assigned before that is called.
        /// </summary>
        public Panel_Wyswietlanie ownerForm;
        /// <summary>
        /// Filled lazily on the first hover by GetPicPreview, which searches the owning panel for a
        /// control named "picPreview1".
        /// </summary>
        public Picture_Preview5 picPreview1;
        private Rejestr rej;

        public Preview()
        {
            rej = new Rejestr();
        }

        /// <summary>
        /// Name is the item folder passed to PicPath. A real full image is shown as is; otherwise
        /// the thumbnail, or the placeholder when there is no thumbnail either, is shown docked to
        /// fill.
        /// </summary>
        public void PictureFullView(string Name, string Text)
        {
            //pokazywanie powieksozonego obrazka w polu wysw.pref. produktu
            string picPathFull = PicPath(Name, "full");
            System.IO.FileInfo fi = new System.IO.FileInfo(picPathFull);
            // PicPath gives the placeholder (which exists) when there is no full image.
            if (fi.Exists && picPathFull.IndexOf("nopic.jpg") < 0)
            {
                ownerForm.picPreview1.SetImage(picPathFull);
                ownerForm.picPreview1.SetText(Text);
            }
            else
            {
                picPathFull = PicPath(Name.ToString(), "thumb");
                fi = new System.IO.FileInfo(picPathFull);
                if (fi.Exists)
                {
                    ownerForm.picPreview1.SetImage(picPathFull);
                    ownerForm.picPreview1.SetText(Text);
                    ownerForm.picPreview1.Dock = System.Windows.Forms.DockStyle.Fill;
                }
            }
        }

        /// <summary>
        /// Unlike PictureFullView this uses the picPreview1 field, not ownerForm's box. A missing
        /// file leaves the preview unchanged.
        /// </summary>
        public void PictureFullView_ShowPic(string filePathOrg, string Text)
        {
            //pokazywanie powieksozonego obrazka w polu wysw.pref. produktu
            System.IO.FileInfo fi = new System.IO.FileInfo(filePathOrg);
            if (fi.Exists)
            {
                picPreview1.SetImage(filePathOrg);
                picPreview1.SetText(Text);
                picPreview1.Parent.BackColor = System.Drawing.Color.FromArgb(0, 163, 228);
            }
        }

        /// <summary>
        /// Tries "&lt;directory&gt;\&lt;filename&gt;.&lt;ext&gt;" for each extension in the listed
        /// order and returns the first that exists. If both thumb.jpg and thumb.png are present,
        /// thumb.jpg wins because jpg is tried first. When none exists, the result is nopic.jpg
        /// under the install folder's AppData, so callers detect "no image" by looking for "nopic"
        /// in the path.
        /// </summary>
        public string PicPath(string directory, string filename)
        {
            //wybieranie z mozliwych formatow
            string fi_Path;
            System.IO.FileInfo fi;
            foreach (string imgExt in new string[] { "wmf", "gif", "jpg", "png", "bmp" })
            {
                fi_Path = directory + @"\" + filename + "." + imgExt;
                fi = new System.IO.FileInfo(fi_Path);
                if (fi.Exists)
                {
                    return fi_Path;
                }
            }
            string res = "";
            if (res.Length == 0)
            {
                res = Rejestr.ProgramInstallFolder;
                res += "\\AppData\\nopic.jpg";
            }
            return res;
        }

        private void ResizeBitmap(ref Image a, ref Image b)
        {
            // Scales to exactly 100×100, so a 300×150 image is stretched to a square.
            b = new Bitmap(a, new Size(100, 100));
        }

        /// <summary>
        /// Adds one ListViewButton to picListView for a database row, using the row's "linkid" as
        /// the item folder name under Path_BazaDanychOBJ. bevent selects which click, right-button
        /// and move handlers are attached.
        /// </summary>
        public void CreateImageButtons(string Path_BazaDanychOBJ, ref DataRow dr_podobiekty, ref Picture_Lista picListView, ref ImageList imageliste,
            string FullTreePath, string nazwaProduktu, ButtonEvent bevent, string TreeNodeID)
        {
            //This function do Create Buttons With <Paths> From Database on <picListView>  
            string thumbPath = PicPath(Path_BazaDanychOBJ + dr_podobiekty["linkid"].ToString(), "thumb");
            // The placeholder path contains the install folder before "nopic.jpg", so IndexOf
            // gives a positive index exactly when PicPath found no file.
            string picPath = PicPath(Path_BazaDanychOBJ + dr_podobiekty["linkid"].ToString(), "full");
            // Neither image exists: the button only shows the placeholder. It gets no caption,
            // ArrText data or handlers.
            if (picPath.IndexOf("nopic.jpg") > 0 & thumbPath.IndexOf("nopic.jpg") > 0)
            {
                // GDI+ opens the path as given, so the backslashes the path was built with become
                // this system's separator.
                thumbPath = thumbPath.Replace('\\', System.IO.Path.DirectorySeparatorChar);
                Image imTemp = Image.FromFile(thumbPath, true);
                // Placeholders wider than 100 pixels are replaced by a 100×100 copy.
                if (imTemp.Width > 100)
                {
                    Image temphelperim = Image.FromFile(thumbPath, true);
                    ResizeBitmap(ref temphelperim, ref imTemp);
                }
                ListViewButton tbs = new ListViewButton();
                tbs.ArrText = new string[8];
                Image.FromFile(thumbPath);
                tbs.PiBo.Image = imTemp;
                tbs.BackColor = System.Drawing.Color.FromArgb(0, 163, 228);
                picListView.AddButtonItem(tbs);
            }
            else
            {
                // PicPath never returns an empty string, so this branch runs whenever at least one
                // image was found.
                if (thumbPath.Length > 0)
                {
                    #region Create New Buttons
                    //mala miniatura
                    PictureBox temp = new PictureBox();
                    temp.Load(thumbPath.Replace('\\', System.IO.Path.DirectorySeparatorChar)); //this picture is locked!
                    // The button keeps its own copy of the image so the PictureBox used for
                    // loading can be disposed at once.
                    Image temp2 = (Image)temp.Image.Clone();
                    temp.Dispose();
                    ListViewButton tbs = new ListViewButton();
                    // Wider thumbnails enlarge the button instead of being scaled. A 150×120 image
                    // with a 20-pixel-high text box gives a 152×142 button.
                    if (temp2.Width > 100)
                    {//do szerokosci 100 ;sa domyslne
                        tbs.Size = new Size(temp2.Width + 2, temp2.Height + tbs.TeBo.Height + 2);
                        tbs.PiBo.Size = new Size(200, temp2.Height);
                    }

                    tbs.ArrText = new string[8];
                    tbs.PiBo.Image = temp2;
                    // The caption is taken from column 4, then 3, then 2; any failure, such as a
                    // DBNull value that cannot be cast to string or a missing column, moves on to
                    // the next. If all fail, ArrText[1] stays null.
                    try { tbs.ArrText[1] = (string)dr_podobiekty[4]; }
                    catch { try { tbs.ArrText[1] = (string)dr_podobiekty[3]; } catch { try { tbs.ArrText[1] = (string)dr_podobiekty[2]; } catch { } } }

                    if (tbs.ArrText[1] == null)
                    {
                        tbs.TeBo.Text = nazwaProduktu;
                    }
                    else
                    {
                        tbs.TeBo.Text = tbs.ArrText[1];
                    }
                    // ArrText layout read by the handlers: [1] caption, [2] product name, [3]
                    // preview image path, [4] tree path, [5] item folder, [6] linkid, [7] tree
                    // node id.
                    tbs.ArrText[2] = nazwaProduktu;
                    // The preview prefers the full image and falls back to the thumbnail.
                    if (picPath.IndexOf("nopic") < 0)
                    {
                        tbs.ArrText[3] = picPath;
                    }
                    else
                    {
                        tbs.ArrText[3] = thumbPath;
                    }
                    tbs.ArrText[4] = FullTreePath;
                    // Item folder (the one PicPath searched, even when only the full image is
                    // there and the thumbnail is the placeholder); it is combined with the button
                    // Name to form the item file path.
                    tbs.ArrText[5] = Path_BazaDanychOBJ + dr_podobiekty["linkid"].ToString();
                    tbs.ArrText[6] = dr_podobiekty["linkid"].ToString();
                    if (TreeNodeID != null)
                    {
                        tbs.ArrText[7] = TreeNodeID;
                    }
                    string s = tbs.TeBo.Text;

                    // Captions over 15 characters are cut to 13 plus "...". A 20-character caption
                    // becomes 16 characters.
                    if (s.Length > 15)
                    {
                        tbs.TeBo.Text = s.Substring(0, 13) + "...";
                    }
                    // The button Name is the linkid; it is also the file name that is combined
                    // with ArrText[5] and later stored in the parent's Tag by the right-click
                    // handler.
                    tbs.Name = dr_podobiekty["linkid"].ToString();
                    #region New Buttons - Add EventHandlers
                    if (bevent.EventClick)
                    {
                        tbs.PiBo.Click += new EventHandler(tsb_Click);
                        tbs.TeBo.Click += new EventHandler(tsb_Click);
                    }
                    if (bevent.EventRightButton)
                    {
                        tbs.PiBo.MouseDown += new MouseEventHandler(tsb_MouseDown);
                        tbs.TeBo.MouseDown += new MouseEventHandler(tsb_MouseDown);
                    }
                    if (bevent.EventMove)
                    {
                        tbs.PiBo.MouseMove += new MouseEventHandler(PiBo_MouseMove);
                        tbs.TeBo.MouseMove += new MouseEventHandler(PiBo_MouseMove);
                    }
                    #endregion

                    picListView.AddButtonItem(tbs);
                    #endregion

                }
            }
        }

        /// <summary>
        /// Hovering over the picture or the text box is forwarded as a hover over the
        /// ListViewButton that contains them. No mouse arguments are passed on.
        /// </summary>
        private void PiBo_MouseMove(object sender, MouseEventArgs e)
        {
            Control contr = (Control)sender;
            tsb_MouseMove(contr.Parent, null);
        }

        /// <summary>
        /// Handles the right button only. It resolves the item's file and shows the photo window
        /// when the file is missing, or the context menu otherwise.
        /// </summary>
        private void tsb_MouseDown(object sender, MouseEventArgs e)
        {//right button down functions
            Control contr = (Control)sender;

            // Requires the button to lie inside a Panel_Wyswietlanie; the walk follows Parent
            // until it reaches one.
            GetOwner(ref contr);
            ownerForm = (Panel_Wyswietlanie)contr;
            if (e.Button == MouseButtons.Right)
            {
                Control temp_sender = (Control)sender;
                ListViewButton tbs = (ListViewButton)temp_sender.Parent;
                long objID;
                string platforma, filePathOrg, extParam;
                ownerForm.GetFileInfoFromButton(tbs, out objID, out filePathOrg, out platforma, out extParam);
                // The stored path may lack its extension, so the extension from the database is
                // appended when the bare path does not exist.
                if (!ownerForm.FileExist(filePathOrg))
                {
                    filePathOrg = Panel_Wyswietlanie.AppendFileExt(filePathOrg, extParam);
                }

                // ShowPhotoWindow returns true only when the file is absent and the preview window
                // opened, so the menu appears only for existing files.
                if (!ShowPhotoWindow(filePathOrg, ref tbs))
                {
                    #region Menu Podręczne
                    // The insert-into-parameters item is shown for ADT and AUTOCAD and hidden for
                    // REVIT; for other platforms it keeps its previous visibility.
                    switch (platforma.ToUpper())
                    {
                        case "ADT":
                        case "AUTOCAD":
                            try { ownerForm.MenuPodreczne_WstawDoParametry.Visible = true; }
                            catch { }
                            break;
                        case "REVIT":
                            try { ownerForm.MenuPodreczne_WstawDoParametry.Visible = false; }
                            catch { }
                            break;
                        default:
                            break;
                    }
                    ownerForm.MenuPodreczne.Show(tbs.Parent, tbs.Location);
                    // Mono's Show does not record the control as SourceControl; the menu's
                    // handlers take it from Tag then.
                    ownerForm.MenuPodreczne.Tag = tbs.Parent;
                    #endregion
                }
                // The right-clicked item's name is recorded on the list control for the menu's
                // handlers to read.
                tbs.Parent.Tag = tbs.Name;//Pamiec MenuPodreczne
            }
        }

        /// <summary>
        /// Leaves sender at the root control, the first ancestor with no Parent. A null sender
        /// stays null.
        /// </summary>
        private void GetTopLevel(ref Control sender)
        {
            while (sender != null)
            {
                if (sender.Parent == null)
                {
                    break;
                }
                sender = sender.Parent;
                GetTopLevel(ref sender);
            }
        }

        private void GetOwner(ref Control sender)
        {
            while (sender.GetType().Name != "Panel_Wyswietlanie")
            {
                sender = sender.Parent;
                GetOwner(ref sender);
            }
        }

        private void GetOwner3(ref Control sender)
        {
            while (sender != null)
            {
                sender = sender.Parent;
                if (sender != null)
                {
                    GetOwner3(ref sender);
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Maps the top-level form's Name to a host kind: 1 for PAA_StartForm, 2 for
        /// Paleta_Asystenta, and -1 for any other name. tsb_Click inserts non-ZIP AutoCAD files
        /// only for 1 and 2.
        /// </summary>
        private int GetAppTyp(ref Control Forma)
        {
            // return -1 jefli forma wywołująca jest nieznana
            int output = -1;
            #region Forma Top Level
            switch (Forma.Name)
            {
                case "PAA_StartForm":
                    output = 1;
                    break;
                case "Paleta_Asystenta":
                    output = 2;
                    break;
                default:
                    break;
            }
            #endregion

            return output;
        }

        /// <summary>
        /// Handles non-right clicks: resolves the item's file and platform, inserts it and then
        /// reports the result. The MouseEventArgs cast expects the Click to come from the mouse.
        /// </summary>
        private void tsb_Click(object sender, EventArgs e)
        {
            MouseEventArgs m = (MouseEventArgs)e;
            Control contr = (Control)sender;
            GetOwner(ref contr);
            Control cont2 = (Control)sender;
            GetTopLevel(ref cont2);
            int appTyp = GetAppTyp(ref cont2);

            ownerForm = (Panel_Wyswietlanie)contr;
            if (m.Button != MouseButtons.Right)
            {
                Control temp_sender = (Control)sender;
                ListViewButton tbs = (ListViewButton)temp_sender.Parent;
                bool isInsert = false;
                bool messageShowed = false;
                long objID;
                string platforma, rozsz, fullFilename;
                ownerForm.GetFileInfoFromButton(tbs, out objID, out fullFilename, out platforma, out rozsz);
                // The extended name is used only when that file exists; otherwise the path from
                // the button is kept as is.
                if (ownerForm.FileExist(Panel_Wyswietlanie.AppendFileExt(fullFilename, rozsz)))
                {
                    fullFilename = Panel_Wyswietlanie.AppendFileExt(fullFilename, rozsz);
                }

                // DWF files go to DealWithDWF on every platform. Setting messageShowed skips both
                // the recent-items entry and the error message.
                if (rozsz.ToUpper() == ".DWF")
                {
                    messageShowed = true;
                    ownerForm.DealWithDWF(fullFilename, rozsz);
                }
                else    //pozostale formaty
                {
                    switch (platforma.ToUpper())
                    {
                        case "ADT":
                        case "AUTOCAD":
                            try
                            {
                                // ZIP archives are unpacked first; the extracted file is inserted
                                // as .dwg. When InsertFromZip returns false (the folder choice was
                                // cancelled), nothing follows: no recent item, no message.
                                if (rozsz.ToUpper() == ".ZIP")
                                {
                                    if (ownerForm.InsertFromZip(tbs.Name, ref fullFilename, ref rozsz))
                                    {
                                        rozsz = ".dwg";
                                        ownerForm.blockParams = ProgZew.ProgZew.GetBlockParametersFromRegistry();
                                        isInsert = ownerForm.AutoCAD_Insert(fullFilename, rozsz, false);
                                    }
                                    else
                                    {
                                        messageShowed = true;
                                    }
                                }
                                else
                                {
                                    // For appTyp -1 nothing is inserted, so isInsert stays false
                                    // and the error path below runs.
                                    switch (appTyp)
                                    {
                                        case 1:
                                            ownerForm.blockParams = ProgZew.ProgZew.GetBlockParametersFromRegistry();
                                            isInsert = ownerForm.AutoCAD_Insert(fullFilename, rozsz, true);
                                            break;
                                        case 2:
                                            ownerForm.blockParams = ProgZew.ProgZew.GetBlockParametersFromRegistry();
                                            isInsert = ownerForm.AutoCAD_Insert(fullFilename, rozsz, true);
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                            catch
                            { }
                            break;
                        case "REVIT":
                            try
                            {
                                // PLATFORMA == REVIT
                                isInsert = ownerForm.Revit_Insert(fullFilename, rozsz);
                            }
                            catch
                            {
                            }
                            break;
                        default:
                            MessageBox.Show("Ten plik nie jest skojarzony z żadnym programem CAD. \nJeżeli chcesz go użyć, skorzystaj z funkcji 'Zapisz jako'.", "SYMEZA Archispace Assistant", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            messageShowed = true;
                            break;
                    }
                }

                // cont2 is the top-level control found by GetTopLevel.
                if (ownerForm.PanelOstatnioUzywane != null)
                {
                    cont2.BringToFront();
                }

                // Runs only when no message was already shown.
                if (!messageShowed)
                {
                    if (isInsert)
                    {//wstawienie zakonczone powodzeniem
                        PAA_Panel_OstatnioUzywane ostUZywaneForm = ownerForm.PanelOstatnioUzywane;

                        // Recent-item label: product name, plus the caption on a second line when
                        // one was read from the row.
                        string detailName = tbs.ArrText[2];
                        if (tbs.ArrText[1] != null)
                        {
                            detailName = detailName + "\n" + tbs.ArrText[1];
                        }
                        if (ostUZywaneForm != null)
                        {
                            ostUZywaneForm.DB_SQL = ownerForm.PanelKontrolny.DB_SQL;
                            ostUZywaneForm.OstatnioUzywane_DodajDo(tbs.PiBo.Image, detailName, tbs.ArrText);
                        }
                    }
                    else
                    {
                        // Within the executable the failure is reported as the CAD program not
                        // running for this platform; otherwise a generic error box is shown.
                        if (Panel_Wyswietlanie.runningFromEXE)
                        {
                            ownerForm.PanelKontrolny.CadNotRunMessage(platforma);
                        }
                        else
                        {
                            MessageBox.Show("Błąd wstawienia pliku");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the same data from the button as the panel's GetFileInfoFromButton. The id comes
        /// from ArrText[6], the path is ArrText[5] joined with the button Name, and platform and
        /// extension are read from the database. The extension defaults to ".dwg" and otherwise
        /// gets a leading dot, so "dwf" becomes ".dwf".
        /// </summary>
        private void nu_GetFileInfoFromButton(ListViewButton tbs, out long objID, out string platforma, out string filePathOrg, out string rozsz)
        {
            objID = Convert.ToInt64(tbs.ArrText[6]);
            SQL localSQL = ownerForm.DB_SQL;
            platforma = localSQL.GetPlatformName(ref objID);
            filePathOrg = tbs.ArrText[5] + "\\" + tbs.Name;
            DataTable dt_FileExt = new DataTable();
            localSQL.GetFileExtension(ref objID, ref dt_FileExt);
            rozsz = ".dwg";
            try
            {
                if (dt_FileExt.Rows.Count > 0)
                {
                    rozsz = "." + (string)dt_FileExt.Rows[0][0];
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Opens a modal preview of ArrText[3] when filePathOrg does not exist and returns true. It
        /// returns false when the file exists or any step throws.
        /// </summary>
        private bool ShowPhotoWindow(string filePathOrg, ref ListViewButton tbs)
        {
            try
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(filePathOrg);
                if (!fi.Exists)
                {
                    //okno podgladu
                    PreviewWindowForm form1 = new PreviewWindowForm();
                    form1.pictureBox1.Tag = tbs.ArrText[3].Replace('\\', System.IO.Path.DirectorySeparatorChar);
                    form1.FullWindow_Click(null, null);
                    form1.Text = tbs.ArrText[2];
                    form1.ShowDialog();
                    return true;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Walks up Parent until a Panel_Wyswietlanie, then searches all its descendants for
        /// "picPreview1". picView is unchanged if the search finds nothing.
        /// </summary>
        private void GetPicPreview(ref Control c, ref Picture_Preview5 picView)
        {
            if (c.GetType().Name != "Panel_Wyswietlanie")
            {
                Control s = c.Parent;
                GetPicPreview(ref s, ref picView);
            }
            else
            {
                Control[] controls = c.Controls.Find("picPreview1", true);
                if (controls.Length > 0)
                {
                    picView =(Picture_Preview5)controls[0];
                }
            }
        }

        /// <summary>
        /// sender must be a ListViewButton filled by CreateImageButtons.
        /// </summary>
        public void tsb_MouseMove(Object sender, MouseEventArgs e)
        {
            ListViewButton a = (ListViewButton)sender;
            Control c = a;
            if (picPreview1 == null) { GetPicPreview(ref c, ref picPreview1); }
            string tempText = a.ArrText[2];
            if (a.ArrText[1] != null)
            {
                tempText = tempText + " - " + a.ArrText[1];
            }

            // A temporary panel supplies a Graphics object for measuring the text; both are
            // disposed after measuring.
            Panel _tempMeasureStringWidthPanel = new Panel();
            Graphics _tmspGraphics = _tempMeasureStringWidthPanel.CreateGraphics();
            SizeF textSize = _tmspGraphics.MeasureString(tempText, picPreview1.label1.Font);

            // The text must fit within the label width less 20 pixels. Characters are dropped from
            // the end one at a time, each time measuring with "..." appended, and the ellipsis is
            // added once it fits.
            if (textSize.Width > picPreview1.label1.Size.Width - 20)
            {
                while (textSize.Width > picPreview1.label1.Size.Width - 20)
                {
                    tempText = tempText.Substring(0, tempText.Length - 1);
                    textSize = _tmspGraphics.MeasureString(tempText + "...", picPreview1.label1.Font);
                }
                tempText += "...";
            }
            _tmspGraphics.Dispose();
            _tempMeasureStringWidthPanel.Dispose();

            PictureFullView_ShowPic(a.ArrText[3], tempText);
        }
    }
}
