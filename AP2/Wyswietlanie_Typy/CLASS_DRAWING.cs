/*
 * Builds a tab captioned tekstyopisow.rysunki. Inside it, a FlatTabControl gets one inner tab per
 * row that sq.GrupyTypowRysunkow leaves in GroupRows, each holding a Picture_Lista. Each row of dt
 * is routed to the inner tab whose Tag equals column 2 of its TypyRysunkow result, then passed
 * with that list to Preview.CreateImageButtons. Selecting an inner tab brings the shared
 * picPreview1 forward with the first button's image and caption. The mouse leaving a tab or the
 * control sends it back. CreateComponent wraps FillTab and labels the result.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MidaNo;
using FlatTabControl;
using Wyswietlanie;
using System.Reflection;
using System.IO;

namespace Wyswietlanie_Typy
{
    class CLASS_DRAWING	//Obsługa rysunków
    {
        private MidaNo.SQL sq;
        private MidaNo.Multilangue tekstyopisow;
        private ImageList imageList1 = new ImageList();
        private ImageList imageliste = new ImageList();
        private Picture_Preview5 picPreview1;

        private string Path_BazaDanychOBJ = @"C:\devuser\Ikony\public\objdata\\";

        Preview preview;

        public CLASS_DRAWING(MidaNo.SQL sql, MidaNo.Multilangue TekstyOpisow, Picture_Preview5 PicPrev, Preview PreView)
        {
            this.sq = sql;
            tekstyopisow = TekstyOpisow;
            picPreview1 = PicPrev;
            preview = PreView;
            // Cuts sq.Path_BazaDanych at its last backslash and appends \objdata\, so
            // X:\db\main.sqlite becomes X:\db\objdata\. A value without any backslash makes
            // Substring throw ArgumentOutOfRangeException.
            Path_BazaDanychOBJ = sq.Path_BazaDanych.Substring(0, sq.Path_BazaDanych.LastIndexOf('\\'));
            Path_BazaDanychOBJ += @"\objdata\";

            // Thumbnail size of the image list handed to every CreateImageButtons call.
            imageliste.ImageSize = new Size(100, 100);
        }
        public TabPage CreateComponent(DataTable dt, long act_id, bool robic_zakładki, string FullTreePath, bool EventMove, bool EventClick)
        {
            #region Ścieżki do obrazków ikon
            Stream stream;
            Assembly _ASSEMBLY_EXECUTING = Assembly.GetExecutingAssembly();
            stream = _ASSEMBLY_EXECUTING.GetManifestResourceStream("AP2.Resources.bullet_triangle_blue.png");
            Image iconarrow = Image.FromStream(stream);
            iconarrow.Dispose();
            stream.Dispose();
            imageList1 = new ImageList();
            imageList1.ImageSize = new Size(16, 16);
            #endregion
            // FillTab builds the content. Caption and Name both come from tekstyopisow.rysunki,
            // and ImageIndex 0 refers to the owning tab control's image list.
            TabPage tb = FillTab(ref dt, ref act_id, robic_zakładki, FullTreePath);
            tb.BackColor = Color.WhiteSmoke;
            tb.Name = this.tekstyopisow.rysunki;
            tb.Text = this.tekstyopisow.rysunki;
            tb.ImageIndex = 0;
            return tb;
        }
        public TabPage FillTab(ref DataTable dt, ref long act_id, bool robic_zakładki, string FullTreePath)
        {
            TabPage tp = new TabPage();
            #region Nowe wyszukiwanie Quickszuk - Grupy
            FlatTabControl.FlatTabControl TBCnt = new FlatTabControl.FlatTabControl();
            DataRowCollection rows = dt.Rows;
            DataTable GroupRows = new DataTable();
            sq.GrupyTypowRysunkow(ref act_id, ref GroupRows);
            int i = 0;
            ArrayList arr = new ArrayList();
            TabPage T1;
            foreach (DataRow row in GroupRows.Rows)
            {
                T1 = new TabPage();
                T1.ImageIndex = 0;
                T1.Text = row[1].ToString();
                T1.Tag = row[0].ToString();
                arr.Add(T1);
            }


            #endregion
            string opis1 = sq.GetObjectDescription(ref act_id);
            TabPage TBP;
            #region Wypełnienie zakładek hierarchicznie Grupy
            MidaNo.ButtonEvent eventPicDoc;
            // Each group row gives one inner tab. Column 1 supplies caption and Name, and column 0
            // supplies the Tag used below to route drawings. The Picture_Lista must stay
            // Controls[0], because routing and the selection handler read it by that index.
            for (i = 0; i < GroupRows.Rows.Count; i++)
            {
                TBP = new TabPage();
                TBP.Text = GroupRows.Rows[i][1].ToString() + "  ";
                TBP.Name = GroupRows.Rows[i][1].ToString();
                TBP.Tag = GroupRows.Rows[i][0].ToString();
                TBP.ImageIndex = 0;
                TBP.BackColor = Color.WhiteSmoke;
                Picture_Lista PicLista = new Picture_Lista();
                TBP.Controls.Add(PicLista);
                TBCnt.TabPages.Add(TBP);
            }
            #endregion

            Picture_Lista Flp;
            // A single ButtonEvent, with click, move and right-button handling enabled, is shared
            // by all drawings.
            eventPicDoc = new MidaNo.ButtonEvent();
            eventPicDoc.EventClick = true;
            eventPicDoc.EventMove = true;
            eventPicDoc.EventRightButton = true;
            TabPage tbp;
            DataTable typeRows;
            string linkid;
            foreach (DataRow row in rows)
            {
                typeRows = new DataTable();
                linkid = row["linkid"].ToString();
                sq.TypyRysunkow(ref linkid, ref typeRows);
                tbp = null;
                // Precondition: typeRows has at least one row, and its column 2 equals the Tag of
                // some group tab. Otherwise Rows[0] or the still-null tbp throws, and the
                // exception leaves FillTab.
                foreach (TabPage Tb in TBCnt.TabPages)
                {
                    if (Tb.Tag.ToString() == typeRows.Rows[0][2].ToString())
                    {
                        tbp = Tb;
                        break;
                    }
                }
                tbp.ImageIndex = 0;
                Flp = (Picture_Lista)tbp.Controls[0];
                // The handler is added once per drawing, so a tab with n drawings runs
                // Return_TBP_MouseLeave n times on each leave.
                tbp.MouseLeave += new EventHandler(Return_TBP_MouseLeave);
                DataRow rowDraw = row;
                // A Preview is created on first use when the constructor received null, and is
                // then kept for later rows and calls.
                if (preview == null) preview = new Preview();
                // opis1 is read once before the loop, so every drawing gets the same object
                // description. act_id is passed as text.
                preview.CreateImageButtons(Path_BazaDanychOBJ,ref rowDraw, ref Flp, ref imageliste, FullTreePath, opis1, eventPicDoc, act_id.ToString());


                Flp.Dock = DockStyle.Fill;
            }
            TBCnt.MouseLeave += new EventHandler(Return_TBP_MouseLeave);
            tp.Controls.Add(TBCnt);
            TBCnt.Dock = DockStyle.Fill;
            // The handler is subscribed after all tabs are added, so building the control does not
            // run it.
            TBCnt.SelectedIndexChanged += new EventHandler(TBCnt_SelectedIndexChanged);

            tp.MouseLeave += new EventHandler(Return_TBP_MouseLeave);
            return tp;
        }
        void TBCnt_SelectedIndexChanged(object sender, EventArgs e)
        {
            FlatTabControl.FlatTabControl Tb = (FlatTabControl.FlatTabControl)sender;
            TabPage Tbp = Tb.SelectedTab;
            if (Tbp != null)
            {
                Control C1 = Tbp.Controls[0];
                string name = C1.GetType().ToString();

                // The type is checked by full name, and only a Picture_Lista is handled. Its panel
                // must already contain a button, since Controls[0] throws
                // ArgumentOutOfRangeException on an empty panel.
                if (name == "Wyswietlanie.Picture_Lista")
                {
                    Wyswietlanie.Picture_Lista a1 = (Wyswietlanie.Picture_Lista)C1;
                    Wyswietlanie.ListViewButton b1 = (Wyswietlanie.ListViewButton)a1.flowLayoutPanel1.Controls[0];

                    // ArrText[3] is the image argument and ArrText[2] the caption. ArrText[1] is
                    // appended after " - " when set, so A and B give "A - B".
                    picPreview1.SetImage(b1.ArrText[3]);
                    string b = b1.ArrText[2];
                    if (b1.ArrText[1] != null)
                        b += " - " + b1.ArrText[1];
                    picPreview1.SetText(b);
                    picPreview1.BringToFront();
                    picPreview1.Dock = System.Windows.Forms.DockStyle.Fill;
                }
            }
        }

        /// <summary>
        /// Moving the preview to the back of the z-order lets sibling controls cover it again.
        /// </summary>
        void Return_TBP_MouseLeave(object sender, EventArgs e)
        {
            picPreview1.SendToBack();
        }

    }
}
