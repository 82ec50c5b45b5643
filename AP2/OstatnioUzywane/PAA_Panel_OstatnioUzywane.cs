/*
 * Keeps a row of recently used items as LastViewButton controls in LastUsedFlowPanel, newest
 * first, and mirrors that row to the registry key LastUsed. OstatnioUzywane_DodajDo builds a
 * button, FlipList puts it at the front, ZapisOstatnioUzywanych saves every real button, and
 * OstatnioUzywane_Update reloads missing images and pads the row with empty buttons named noname.
 * OstatnioUzywaneOdczyt rebuilds the row at start by feeding each saved entry back through
 * OstatnioUzywane_DodajDo with a null image. Hovering a button shows a ToolTipLargeWindow preview,
 * a left click hands the file to panel_wyswietlanie for insertion, and any other click opens the
 * context menu. BlokujOkno switches the host form between a normal window and a short, topmost
 * strip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MidaNo;
using PAA_IdentyficationParam = MidaNo.IdentyficationParam;
using LastViewButton = Wyswietlanie.LastViewButton;

namespace OstatnioUzywane
{
    public partial class PAA_Panel_OstatnioUzywane : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Preview window shared by the hover, click and leave handlers; hover replaces it each
        /// time, and the others close it and set it to null.
        /// </summary>
        ToolTipLargeWindow tsform = new ToolTipLargeWindow();

        /// <summary>
        /// Found lazily by GetFormaGlowna the first time a click or window-size method needs the
        /// form that hosts this panel.
        /// </summary>
        private Form FormaGlowna;
        private Eksplorer.PanelExplorer panel_eksplorer;
        private Wyswietlanie.Panel_Wyswietlanie panel_wyswietlanie;
        private PanelControl.PAA_Panel_Control panel_control;
        /// <summary>
        /// Source of the platform name, file extension and database path; DB_SQL can replace it.
        /// </summary>
        SQL sq = new SQL();
        /// <summary>
        /// True while MinimanilizujOkno has shrunk the form; lvb_Click then skips bringing the form
        /// to the front.
        /// </summary>
        bool mainFormMini = false;
        Multilangue tekstyopisow = default(Multilangue);

        #region wlasciwosci

        /// <summary>
        /// These panel references carry designer attributes so they can be set in the Properties
        /// window; PanelKontrolny, PanelEksplorera and PanelWyswietlania must be set before buttons
        /// are added, hovered or clicked, or those paths end in a caught exception.
        /// </summary>
        [Category("Appearance")]
        [DisplayName("Panel Kontrolny")]
        [Description("Wskaż panel kontrolny")]
        public PanelControl.PAA_Panel_Control PanelKontrolny
        {
            get { return panel_control; }
            set { panel_control = value; }
        }

        [Category("Appearance")]
        [DisplayName("Panel Eksplorera")]
        [Description("Wskaż panel eksplorera drzewa.")]
        public Eksplorer.PanelExplorer PanelEksplorera
        {
            get { return panel_eksplorer; }
            set { panel_eksplorer= value; }
        }

        [Category("Appearance")]
        [DisplayName("Panel Wyświetlania")]
        [Description("Wskaż panel Wyświetlania.")]
        public Wyswietlanie.Panel_Wyswietlanie PanelWyswietlania
        {
            get { return panel_wyswietlanie; }
            set { panel_wyswietlanie = value; }
        }


        public Multilangue TEKSTYOPISOW
        {
            get { return this.tekstyopisow; }
            set { this.tekstyopisow = value; }
        }

        public SQL DB_SQL
        {
            get { return this.sq; }
            set { this.sq = value; }
        }

        /// <summary>
        /// Hiding BlokujOkno also turns MinimanilizujOkno into a no-op, since it checks this
        /// visibility first.
        /// </summary>
        public bool BLOKUJ_OKNO_BOOL
        {
            get { return BlokujOkno.Visible; }
            set { BlokujOkno.Visible = value; }
        }

        #endregion

        public PAA_Panel_OstatnioUzywane()
        {
            InitializeComponent();
        }

        /// <summary>
        /// metoda aktualizująca menu podręczne
        /// </summary>
        /// <param name="LangPath"></param>
        /// <param name="pol_another"></param>
        public void AktualizujMenuKontekstowe(string LangPath, bool pol_another)
        {
            // The same language path and flag go to both loaders, first for the context menu items
            // and then for this panel's child controls.
            Language language = new Language();
            language.Language_ZaladujMenu(LangPath, OU_MenuStrip, pol_another);
            language.Language_ZaladujKontrolki(LangPath, this.Controls, pol_another);
        }

        /// <summary>
        /// ustawienie rozszerzenia
        /// </summary>
        public void UstawRozszerzenie(ref string[] ArrText)
        {
            //sprawdzenie rozszerzenia pliku
            long ID = System.Convert.ToInt64(ArrText[6]);
            // Slot 6 holds the numeric item ID used for both lookups; a non-numeric slot 6 makes
            // Convert.ToInt64 throw to the caller.
            DataTable dt = new DataTable();
            string platformname = sq.GetPlatformName(ref ID);
            sq.GetFileExtension(ref ID, ref dt);

            // Falls back to .dwg when the query returns no rows or the first cell cannot be cast
            // to string, for example a DBNull value.
            string rozszerzenie = ".dwg";
            try
            {
                if (dt.Rows.Count > 0)
                {
                    rozszerzenie = "." + (string)(dt.Rows[0][0]);
                }
            }
            catch { }
            // Slot 0 becomes platform and extension joined by a bar, so a platform name P with
            // extension dxf gives "P|.dxf".
            ArrText[0] = platformname + "|" + rozszerzenie;
        }

        /// <summary>
        /// przycisk dodaj do Ostatnio używanych
        /// </summary>
        /// <param name="img"></param>
        /// <param name="txt"></param>
        /// <param name="arr_txt"></param>
        public void OstatnioUzywane_DodajDo(Image img, string txt, string[] arr_txt)
        {
            // A non-null image marks a live addition; restored entries pass null and keep the slot
            // 0 they were saved with.
            if (img != null)
            {
                UstawRozszerzenie(ref arr_txt);
            }

            string ImageKey = arr_txt[6];
            string imagepath = arr_txt[3];
            string NodeID = arr_txt[7];

            try
            {
                // Non-.wmf paths point at the thumbnail: a path ending in full.png becomes
                // thumb.png, and that thumbnail path is what the button keeps as ImageKey.
                if (imagepath.IndexOf(".wmf") < 0)
                {
                    imagepath = imagepath.Replace("full.", "thumb.");
                }
                // If the image cannot be loaded the exception is swallowed by the outer catch and
                // no button is added.
                Image img2 = Image.FromFile(imagepath.Replace('\\', Path.DirectorySeparatorChar));

                bool jest = false;

                LastViewButton LVB = null;

                foreach (Control c in LastUsedFlowPanel.Controls)
                {
                    // Buttons are keyed by slot 6; an item already in the row is ignored and keeps
                    // its place rather than moving to the front.
                    if (c.Name == ImageKey) { jest = true; break; }
                }
                {
                    if (!jest)
                    {
                        LVB = new LastViewButton();
                        LVB.PiBo.Image = img2;
                        LVB.PiBo.SizeMode = PictureBoxSizeMode.Zoom;
                        LVB.ToolTipText = txt;
                        LVB.Name = ImageKey;
                        LVB.ImageKey = imagepath;
                        // The tag carries the database path and node ID that the Pokaż grupę menu
                        // item reads back through the menu strip's Tag.
                        PAA_IdentyficationParam tag = new PAA_IdentyficationParam
                        ();
                        if (img != null)
                        {
                            tag.DB_Path = sq.Path_BazaDanych;
                        }
                        else { tag.DB_Path = arr_txt[9]; }
                        tag.NodeID = NodeID; 
                        LVB.Tag = tag;

                        LVB.PiBo.Click += new System.EventHandler(this.lvb_Click);
                        LVB.PiBo.MouseHover += new EventHandler(this.lvb_MouseHover);
                        LVB.PiBo.MouseLeave += new EventHandler(this.lvb_MouseLeave);
                        // ArrText is always a fresh 10-slot copy, so arr_txt may not have more
                        // than ten entries, and restored arrays need all ten since slot 9 is read.
                        LVB.ArrText = new string[10];
                        arr_txt.CopyTo(LVB.ArrText, 0);
                        // Slot 8 stores the database name shown in the combo box at add time; the
                        // hover text uses it when the file is gone. A null panel_control throws
                        // here and the addition is dropped.
                        LVB.ArrText[8] = panel_control.DataBaseComboBox.Text;
                        if (img != null)
                        {
                            LVB.ArrText[9] = this.sq.Path_BazaDanych;
                        }
                        else { LVB.ArrText[9] = arr_txt[9]; }
                        if (LVB != null)
                        {
                            // Inserting at the front also strips every noname filler button, which
                            // the update call below puts back.
                            FlipList(LVB);
                        }
                        // Only live additions are saved, so a restore does not rewrite the
                        // LastUsed key it is still reading.
                        if (img != null)
                        {
                            ZapisOstatnioUzywanych(LastUsedFlowPanel);
                        }
                        OstatnioUzywane_Update();
                    }
                }

            }
            catch { }
        }

        /// <summary>
        /// odczyt listy Ostatnich
        /// </summary>
        public void OstatnioUzywaneOdczyt()
        {
            // Each saved subkey becomes a 10-slot array passed with a null image, so the add
            // method skips the extension lookup and the save, and takes the database path from
            // slot 9.
            Rejestr Reg = new Rejestr();
            Microsoft.Win32.RegistryKey rk = Reg.GetKey("c","LastUsed");

            string[] ssk = rk.GetSubKeyNames();
            // Sorted by name, as Windows lists them (Mono lists them in no order).
            Array.Sort(ssk);
            // Subkeys are read from last to first because each add puts its button at the front.
            // Read in the sorted order Btn00, Btn01, Btn02, they are added as
            // Btn02, Btn01, Btn00 and shown as Btn00, Btn01, Btn02, which is the saved order.
            for (int x = ssk.Length - 1; x >= 0; x--)
            {
                string sk = ssk[x];
                Microsoft.Win32.RegistryKey k = rk.OpenSubKey(sk);
                string[] svn = k.GetValueNames();
                string[] ArrTxt = new string[10];
                // Each value goes to the slot its name ends with (Btn00_arr_txt7 to slot 7),
                // whatever order GetValueNames returns them in; unsaved (null) slots stay null.
                // Slots 1 and 2 build the tooltip.
                foreach (string sv in svn)
                {
                    // The index is everything after the last "arr_txt", so Btn03_arr_txt9 fills
                    // slot 9; an index of 10 or more would throw out of this method.
                    ArrTxt[Convert.ToInt32(sv.Substring(sv.LastIndexOf("arr_txt") + 7))] = (string)k.GetValue(sv);
                }
                {
                    // Slot 2 forms the first tooltip line and slot 1 the second, matching the text
                    // the hover handler splits on the newline.
                    string txt = ArrTxt[2] + "\n" + ArrTxt[1];

                    OstatnioUzywane_DodajDo(null, txt, ArrTxt);
                }
            }
        }

        /// <summary>
        /// zapis listy ostatnich
        /// </summary>
        /// <param name="OstatnioUzywane_Lista"></param>
        public void ZapisOstatnioUzywanych(FlowLayoutPanel OstatnioUzywane_Lista)
        {
            // Rewrites the whole list: every value and subkey under LastUsed is deleted before the
            // current buttons are written back.
            Rejestr Reg = new Rejestr();
            Microsoft.Win32.RegistryKey rk = Reg.GetKey("c","LastUsed");

            string[] SubKeysNames = rk.GetValueNames();
            foreach (string s in SubKeysNames)
            {
                rk.DeleteValue(s);
            }
            SubKeysNames = rk.GetSubKeyNames();
            foreach (string s in SubKeysNames)
            {
                rk.DeleteSubKeyTree(s);
            }

            int cond = 0;
            {
                // rk.Name begins with the hive name, so cutting at the first backslash turns
                // HKEY_CURRENT_USER\A\LastUsed into A\LastUsed, which CreateSubKey below resolves
                // under CurrentUser.
                int x = rk.Name.IndexOf("\\");
                {
                    string rkNameOfPath = rk.Name.Substring(x + 1, rk.Name.Length - (x + 1));
                    //3. tworzymy nowy klucz        
                    foreach (Control c in OstatnioUzywane_Lista.Controls)
                    {
                        LastViewButton c2 = (LastViewButton)c;
                        // Every control is cast to LastViewButton, so the panel may hold nothing
                        // else; buttons whose tooltip has three characters or fewer are not saved.
                        if (c2.ToolTipText.Length > (3))
                        {
                            // Two-digit names keep the sorted order that OstatnioUzywaneOdczyt
                            // relies on equal to panel order for up to 100 saved buttons.
                            string s = "Btn" + cond.ToString("00");
                            cond++;
                            Microsoft.Win32.RegistryKey ss = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(rkNameOfPath + "\\" + s);
                            int ix = 0;
                            // Each slot is written as a value named after the subkey and its
                            // index, Btn00_arr_txt0 through Btn00_arr_txt9.
                            foreach (string s2 in c2.ArrText)
                            {
                                Reg.SetValue(ss, s + "_arr_txt" + ix.ToString(), s2);
                                ix++;
                            }
                        }
                    }

                }
            }
        }

        public void OstatnioUzywane_Update()
        {
            try
            {
                // One slot per 50 pixels of panel width, so a 590-pixel panel wants 11 buttons;
                // integer division drops any remainder.
                int LicznikWiersza = (LastUsedFlowPanel.Width) / 50;
                {
                    if (LastUsedFlowPanel.Controls.Count > 0)
                    {
                        //update obrazków
                        for (int x = 0; x < LastUsedFlowPanel.Controls.Count; x++)
                        {
                            LastViewButton LVB = (LastViewButton)(LastUsedFlowPanel.Controls[x]);
                            // Buttons whose image was never set get it loaded once their file
                            // exists; any exception, including an unset panel_eksplorer, ends the
                            // whole update before padding.
                            if (panel_eksplorer.FileExist(LVB.ImageKey))
                            {
                                if (LVB.PiBo.Image == null)
                                {
                                    LVB.PiBo.Image = Image.FromFile(LVB.ImageKey.Replace('\\', Path.DirectorySeparatorChar));
                                    LVB.PiBo.SizeMode = PictureBoxSizeMode.Zoom;
                                }
                            }
                        }
                        // The row is padded up to the width count but never trimmed, so with more
                        // real buttons than slots the extra ones stay and the panel scrolls.
                        if (LastUsedFlowPanel.Controls.Count < LicznikWiersza)
                        {
                            for (int x = LastUsedFlowPanel.Controls.Count; x < LicznikWiersza; x++)
                            {
                                // Filler buttons get only the MouseLeave handler, so hovering or
                                // clicking them shows no preview and starts no insert.
                                LastViewButton LVB = new LastViewButton();
                                LVB.Name = "noname";
                                LVB.MouseLeave += new EventHandler(this.lvb_MouseLeave);
                                LastUsedFlowPanel.Controls.Add(LVB);
                            }
                        }
                    }
                    else
                    {
                        // With an empty panel the row is made only of filler buttons.
                        for (int x = 0; x < LicznikWiersza; x++)
                        {
                            LastViewButton LVB = new LastViewButton();
                            LVB.Name = "noname";
                            LVB.MouseLeave += new EventHandler(this.lvb_MouseLeave);
                            LastUsedFlowPanel.Controls.Add(LVB);
                        }
                    }
                }

            }
            catch { }
        }

        /// <summary>
        /// Flipuje aktualna liste, aby przycisk dodany był na 1 miejscu
        /// </summary>
        private void FlipList(LastViewButton lvb)
        {
            // The current controls are copied out first because Clear empties the collection that
            // is about to be re-added.
            Array flippedcontrols = System.Array.CreateInstance(typeof(object), LastUsedFlowPanel.Controls.Count);
            LastUsedFlowPanel.Controls.CopyTo(flippedcontrols, 0);
            LastUsedFlowPanel.Controls.Clear();
            LastUsedFlowPanel.Controls.Add(lvb);
                
            for (int i = 0; i < flippedcontrols.Length; i++)
            {

                Control C = (Control)flippedcontrols.GetValue(i);
                // Filler buttons are dropped while real ones keep their order behind the new one:
                // [A, B, noname] plus C gives [C, A, B].
                if (C.Name != "noname")
                {
                    LastUsedFlowPanel.Controls.Add(C);
                }
            }
        }

        #region panel eventy

        /// <summary>
        /// najechania myszki na przycisk Ostatnio używane
        /// </summary>
        private void lvb_MouseHover(object sender, EventArgs e)
        {
            PictureBox pb = (PictureBox)sender;
            LastViewButton lvb = (LastViewButton)(pb).Parent;

            // The preview window is rebuilt on every hover so sizes and image from the previous
            // button do not carry over.
            if (tsform != null)
            {
                tsform.Close();
                tsform.Dispose();
                tsform = null;
            }
            if (tsform == null)
            {
                tsform = new ToolTipLargeWindow();
            }
            // An existing file gives a full preview with image and text; otherwise the else path
            // below shows only a text line naming the database.
            if (System.IO.File.Exists(lvb.ImageKey))
            {
                tsform.label1.Text = lvb.ToolTipText;
                
                Graphics g = lvb.CreateGraphics();

                //druga próba obliczeń wymiarów
                int width = 0;
                SizeF measure = g.MeasureString(lvb.ToolTipText, Font);
                SizeF measure2 = g.MeasureString(lvb.ToolTipText, Font); 

                // With a newline at any position after the first character, each line is measured
                // on its own and the wider one plus 5 pixels sets the text width.
                if (lvb.ToolTipText.IndexOf("\n") > 0)
                {
                    string s1 = lvb.ToolTipText.Substring(0, lvb.ToolTipText.IndexOf("\n"));
                    string s2 = lvb.ToolTipText.Substring(lvb.ToolTipText.IndexOf("\n") + 1);
                     measure = g.MeasureString(s1, Font);
                     measure2 = g.MeasureString(s2, Font);
                    width = (int)Math.Max(measure.Width, measure2.Width) + 5;
                }
                else
                {
                    measure2 = g.MeasureString(lvb.ToolTipText, Font);
                    width = (int)measure2.Width + 5;
                }
                g.Dispose();

                // Width starts at image width plus 2, capped at 202, then widens to fit the text:
                // a 150-pixel image and a 185-pixel text width give 152, raised to 195.
                tsform.Width = pb.Image.Width + 2;
                if (tsform.Width > 202) { tsform.Width = 202; }
                if (tsform.Width < width)
                {
                    tsform.Width = width + 10;
                }
                
                // Height allows two text lines plus 13 pixels plus the image: line height 13 and a
                // 150-pixel image give 189, capped at 202.
                tsform.Height = 2 * (int)Math.Max(measure.Height, measure2.Height) + 13 + pb.Image.Height;
                if (tsform.Height > 202) { tsform.Height = 202; }
                Point p = new Point();

                // The window opens 52 pixels below the picture box's screen point and 2 pixels to
                // the left of it.
                p = pb.PointToScreen(pb.Location);
                p.Y += 52; //bezpieczny margin

                Image.FromFile(lvb.ImageKey.Replace('\\', Path.DirectorySeparatorChar));
                tsform.pictureBox1.Image = Image.FromFile(lvb.ImageKey.Replace('\\', Path.DirectorySeparatorChar));
                if (lvb.ImageKey.IndexOf(".wmf") > 0)
                {
                    tsform.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
                }
                Size scr = System.Windows.Forms.SystemInformation.PrimaryMonitorSize;
                p.X -= 1;
                p.X -= 1;
                // Near the right or bottom edge of the primary monitor the window flips to the
                // left of the point or above the button, the extra 56 pixels undoing the 52-pixel
                // drop plus a small gap.
                if ((p.X + tsform.Width) > scr.Width)
                {
                    p.X -= tsform.Width;
                }
                if ((p.Y + tsform.Height) > scr.Height)
                {
                    p.Y -= (tsform.Height + 52 + 4);
                }
                tsform.Location = p;
                tsform.TopMost = true;
                // Showing with this control as owner and then focusing the parent form keeps
                // keyboard focus off the preview window.
                tsform.Show(this);

                this.ParentForm.Focus();
                return;
            }
            // With no file on disk and panel_control set, the preview shows only the wloz_plyte_cd
            // text and the database name from slot 8 in a 50-pixel-high window.
            if (panel_control != null)
            {
                Graphics g = lvb.CreateGraphics();
                tsform.label1.Text = panel_control.tekstyopisow.wloz_plyte_cd + " : " + lvb.ArrText[8];
                SizeF measure = g.MeasureString(panel_control.tekstyopisow.wloz_plyte_cd + " " + lvb.ArrText[8], Font);
                g.Dispose();
                tsform.Width = (int)measure.Width;
                tsform.Height = 50;
                Point p = new Point();

                p = pb.PointToScreen(pb.Location);
                p.Y += 52;
                Size scr = System.Windows.Forms.SystemInformation.PrimaryMonitorSize;
                p.X -= 1;
                p.X -= 1;
                if ((p.X + tsform.Width) > scr.Width)
                {
                    p.X -= tsform.Width;
                }
                if ((p.Y + tsform.Height) > scr.Height)
                {
                    p.Y -= (tsform.Height + 52 + 4);
                }
                tsform.Location = p;
                tsform.TopMost = true;
                tsform.Show(this);
            }
        }

        private void lvb_Click(object sender, EventArgs e)
        {
            if (tsform != null)
            {
                tsform.Close();
            }
            try
            {
                // The click is treated as a mouse click; an EventArgs that is not MouseEventArgs
                // fails the cast and the catch ends the handler silently.
                MouseEventArgs me = (MouseEventArgs)e;
                if (me.Button == MouseButtons.Left)
                {
                    // FormaGlowna is needed at the end of this branch to bring the form to the
                    // front.
                    if (FormaGlowna == null) { GetFormaGlowna(); }

                    Control picturebox = (Control)sender;
                    LastViewButton lvb = (LastViewButton)(picturebox).Parent;
                    bool sukces = false;
                    bool wymaganekonfigurowanieswojegointerfesju = false;

                    long id;
                    string filepath, CADTYPE, format;
                    // Path, CAD type and format come from the button's stored data, and a missing
                    // path gets the format extension appended before use.
                    panel_wyswietlanie.GetFileInfoFromButton(lvb, out id, out filepath, out CADTYPE, out format);

                    if (!panel_wyswietlanie.FileExist(filepath))
                    {
                        filepath = Wyswietlanie.Panel_Wyswietlanie.AppendFileExt(filepath, format);
                    }

                    // Only the .DWF format takes its own path before the CAD type is checked; that
                    // path, like the unknown type case, raises the flag that suppresses the error
                    // message below.
                    if (format.ToUpper() == ".DWF")
                    {
                        panel_wyswietlanie.DealWithDWF(filepath, format);
                        wymaganekonfigurowanieswojegointerfesju = true;
                    }
                    else
                    {
                        switch (CADTYPE.ToUpper()) // jaki program
                        {
                            case "ADT":
                            case "AUTOCAD":
                                try
                                {
                                    // A zip is unpacked first; on true its extracted file is
                                    // inserted as .dwg with the third argument false, and on false
                                    // the click counts as handled, so no error is shown.
                                    if (format.ToUpper() == ".ZIP")
                                    {
                                        if (panel_wyswietlanie.InsertFromZip(lvb.Name, ref filepath, ref format))
                                        {
                                            format = ".dwg";
                                            panel_wyswietlanie.blockParams = ProgZew.ProgZew.GetBlockParametersFromRegistry();
                                            sukces = panel_wyswietlanie.AutoCAD_Insert(filepath, format, false);
                                        }
                                        else sukces = true;
                                    }
                                    else
                                    {
                                        panel_wyswietlanie.blockParams = ProgZew.ProgZew.GetBlockParametersFromRegistry();
                                        sukces = panel_wyswietlanie.AutoCAD_Insert(filepath, format);
                                    }
                                }
                                catch { }
                                break;
                            case "REVIT":
                                try
                                {
                                    sukces = panel_wyswietlanie.Revit_Insert(filepath, format);
                                }
                                catch { }
                                break;

                            // Any other CAD type only shows a notice; it sets the flag so the
                            // failure message below is not shown as well.
                            default:
                                MessageBox.Show("Ten plik nie jest skojarzony z żadnym programem CAD. \nJeżeli chcesz go użyć, skorzystaj z funkcji 'Zapisz jako'.", "SYMEZA Archispace Assistant", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                wymaganekonfigurowanieswojegointerfesju = true;
                                break;
                        }
                    }

                    // An insert that returned false or threw leaves sukces false, so the user gets
                    // either CadNotRunMessage for the CAD type or a plain error box.
                    if (!wymaganekonfigurowanieswojegointerfesju && !sukces)
                    {
                        if (Wyswietlanie.Panel_Wyswietlanie.runningFromEXE)
                        {
                            panel_control.CadNotRunMessage(CADTYPE);
                        }
                        else MessageBox.Show("błąd wstawienia pliku");
                    }
                    // While the form is in its short strip mode it is left where it is instead of
                    // being brought to the front.
                    if (!mainFormMini)
                    {
                        FormaGlowna.BringToFront();
                    }
                }
                else
                {

                    // Any button other than left opens the context menu for this entry.
                    PictureBox picturebox = (PictureBox)sender;
                    LastViewButton lvb = (LastViewButton)(picturebox).Parent;
                    // The menu handlers find their entry through the menu strip: Tag carries the
                    // identification parameters and Name carries the button name used for
                    // deletion.
                    OU_MenuStrip.Tag = lvb.Tag;
                    OU_MenuStrip.Name = lvb.Name;
                    // The menu opens 50 pixels below the picture box, in the button's coordinates.
                    OU_MenuStrip.Show(picturebox.Parent, picturebox.Location.X, picturebox.Location.Y + 50);
                    if (tsform != null)
                    {
                        tsform.Close();
                        tsform.Dispose();
                        tsform = null;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Opuszczenie myszki z podglądu - zamyka okno tooltip
        /// </summary>
        private void lvb_MouseLeave(object sender, EventArgs e)
        {
            if (tsform != null)
            {
                tsform.Close();
                tsform.Dispose();
                tsform = null;
            }
        }

        /// <summary>
        /// pokaż grupę
        /// </summary>
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // The menu item's owner is OU_MenuStrip, whose Tag was set from the clicked button
            // just before the menu opened.
            ToolStripMenuItem tsMenuItem = (ToolStripMenuItem)sender;
            PAA_IdentyficationParam identificator = (PAA_IdentyficationParam)tsMenuItem.Owner.Tag;
            string path = identificator.DB_Path;
            // When the stored database path no longer exists the row is only refreshed and the
            // group is not shown.
            bool istnieje = panel_eksplorer.FileExist(path);

            if (!istnieje)
            {
                OstatnioUzywane_Update();
            }
            else
            {
                PanelKontrolny.OstatnioUzywanePokazGrupe(identificator);
            }
        }

        void PAA_Panel_OstatnioUzywane_SizeChanged(object sender, System.EventArgs e)
        {
            OstatnioUzywane_Update();

        }

        private void usuńToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsMenuItem = (ToolStripMenuItem)sender;
            // The strip's Name holds the clicked button's name, set in lvb_Click; the first
            // control with that name is removed.
            string NodeName = tsMenuItem.Owner.Name;
            foreach (Control c in LastUsedFlowPanel.Controls)
            {
                if (c.Name == NodeName)
                {
                    LastUsedFlowPanel.Controls.Remove(c);
                    // Breaking straight after Remove stops the loop before the changed collection
                    // is enumerated again.
                    break;

                }
            }
            // Saving right away keeps the registry list equal to the row, and the update refills
            // the freed slot with a filler button.
            ZapisOstatnioUzywanych(LastUsedFlowPanel);
            OstatnioUzywane_Update();
        }

        private void usuńWszystkieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Saving an empty panel deletes every LastUsed entry and writes none back.
            LastUsedFlowPanel.Controls.Clear();
            ZapisOstatnioUzywanych(LastUsedFlowPanel);
            OstatnioUzywane_Update();
        }

        private void GetOwner(ref Control sender)
        {
            // Walks up the Parent chain until a control without a parent is reached, leaving that
            // topmost control in sender.
            while (sender != null)
            {
                if (sender.Parent == null) { break; }
                else
                {
                    sender = sender.Parent;
                    GetOwner(ref sender);
                }
            }
        }

        private void GetFormaGlowna()
        {
            Control kontrolka = BlokujOkno;
            GetOwner(ref kontrolka);
            // The topmost ancestor must be a Form; if this panel is not yet on a form, the top is
            // BlokujOkno itself and the cast throws.
            this.FormaGlowna = (Form)kontrolka;
        }

        /// <summary>
        /// blokowanie głównego okna
        /// </summary>
        private void BlokujOkno_Click(object sender, EventArgs e)
        {
            if (FormaGlowna == null) { GetFormaGlowna(); }

            // The form's TopMost flag doubles as the mode flag: topmost means the short strip is
            // showing, so the click restores the normal window.
            if (FormaGlowna.TopMost)
            {
                MaksymalizujOkno();
            }
            else
            {
                MinimanilizujOkno();
            }
        }

        public void MaksymalizujOkno()
        {
            if (FormaGlowna == null) { GetFormaGlowna(); }
            // Restores a 660 by 700 minimum and removes the height lock; a maximum size of 0 by 0
            // means no maximum in Windows Forms.
            FormaGlowna.MinimumSize = new Size(660, 700);
            FormaGlowna.MaximumSize = new Size(0, 0);
            BlokujOkno.ImageIndex = 1;
            FormaGlowna.TopMost = false;
            FormaGlowna.MaximizeBox = true;
            mainFormMini = false;
        }

        public void MinimanilizujOkno()
        {
            // Nothing happens while BlokujOkno is hidden, which BLOKUJ_OKNO_BOOL controls.
            if (BlokujOkno.Visible)
            {
                if (FormaGlowna == null) { GetFormaGlowna(); }

                // A maximized form is first set back to normal at its maximized width and moved to
                // the screen's top-left corner, since size limits would not shrink it while
                // maximized.
                if (FormaGlowna.WindowState == FormWindowState.Maximized)
                {
                    int szerokosc = FormaGlowna.Width;
                    FormaGlowna.WindowState = FormWindowState.Normal;
                    FormaGlowna.Width = szerokosc;
                    FormaGlowna.Location = new Point(0, 0);
                }

                // Form height minus client height covers title bar and borders, so a 71-pixel
                // button, a 39-pixel frame and no padding give a 110-pixel strip.
                int titlebar = (FormaGlowna.Height - FormaGlowna.ClientSize.Height); 
                int wysokoscPaska = (BlokujOkno.Height + titlebar + FormaGlowna.Padding.Top * 2);
                if (wysokoscPaska < 0)
                {
                    wysokoscPaska = -wysokoscPaska;
                }
                // Equal minimum and maximum heights lock the strip height, while width may still
                // range from 660 to 5000 pixels.
                FormaGlowna.MinimumSize = new Size(660, wysokoscPaska);
                FormaGlowna.MaximumSize = new Size(5000, wysokoscPaska);
                FormaGlowna.MaximizeBox = false;
                // TopMost keeps the strip above other windows and is the state BlokujOkno_Click
                // reads to choose the next mode.
                FormaGlowna.TopMost = true;

                BlokujOkno.ImageIndex = 0;

                FormaGlowna.Invalidate();
                mainFormMini = true;
            }
        }


        #endregion
    }
}
