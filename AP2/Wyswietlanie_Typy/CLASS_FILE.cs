/*
 * Lists an item's attached files in a tab page and opens one when it is clicked. FillTab builds a
 * ListView with one entry per row, tagging each with the stored file's path and file type.
 * lista_Click reads that tag back, copies the file into the application's temp folder with the
 * type's extension and starts it there. Icons come from the owner form's Ikony_Pliki list and are
 * picked by file type, and CreateComponent only adds the localized caption.
 */
namespace Wyswietlanie_Typy
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using AP2;
    using MidaNo;
    using Wyswietlanie;
    using System.IO;

    class CLASS_FILE
    {

        #region ZMIENNE
        SQL sq;
        Multilangue tekstyopisow;
        Picture_Preview5 picPreview1;
        Preview preview;
        /// <summary>
        /// The constructor replaces this with the objdata folder beside the database file.
        /// </summary>
        string Path_BazaDanychOBJ = @"C:\devuser\Ikony\public\objdata\\";
        ImageList imageList1 = new ImageList();
        ImageList imageliste = new ImageList();
        ImageList ikonyPlik = new ImageList();
        #endregion

        #region CONSTRUCTOR

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="sql">baza danych</param>
        /// <param name="tekstyopisow">klasa wielojęzyczności</param>
        /// <param name="PicPrev">klasa szybkiego podglądu grafik</param>
        public CLASS_FILE(SQL sql, Multilangue TekstyOpisow, Picture_Preview5 PicPrev, Preview PreView)
        {
            sq = sql;
            tekstyopisow = TekstyOpisow;
            picPreview1 = PicPrev;
            // PreView must carry an ownerForm. Its file-icon list serves as the ListView's
            // SmallImageList and is searched by keys such as "pdf.gif".
            ikonyPlik = PreView.ownerForm.Ikony_Pliki;
            preview = PreView;

            // ścieżka dla rysunków
            Path_BazaDanychOBJ = sq.Path_BazaDanych.Substring(0, sq.Path_BazaDanych.LastIndexOf('\\'));
            Path_BazaDanychOBJ += @"\objdata\";
            imageliste.ImageSize = new Size(100, 100);
        }

        #endregion


        #region CREATE COMPONENT
        public TabPage CreateComponent(DataTable dt, long act_id, bool robic_zakładki, string FullTreePath, bool EventMove, bool EventClick)
        {
            System.IO.Stream imagestream = null;
            Assembly _assembly = Assembly.GetExecutingAssembly();
            imagestream = _assembly.GetManifestResourceStream("AP2.Resources.bullet_triangle_blue.png");
            Image bitmap = Image.FromStream(imagestream);
            bitmap.Dispose();
            imagestream.Dispose();

            imageList1 = new ImageList();
            imageList1.ImageSize = new Size(16, 16);

            TabPage dtsCtrl = FillTab(ref dt, ref act_id, robic_zakładki, FullTreePath);
            dtsCtrl.BackColor = Color.WhiteSmoke;
            dtsCtrl.Name = tekstyopisow.pliki;
            dtsCtrl.Text = tekstyopisow.pliki;
            dtsCtrl.ImageIndex = 0;

            return dtsCtrl;
        }


        /// <summary>
        /// Wyświetla liste od zawartością plików.
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="act_id"></param>
        /// <param name="robic_zakładki"></param>
        /// <param name="FullTreePath"></param>
        /// <returns></returns>
        public TabPage FillTab(ref DataTable dt, ref long act_id, bool robic_zakładki, string FullTreePath)
        {
            DataRowCollection row = dt.Rows;

            ListView lista = new ListView();
            lista.Click += new EventHandler(lista_Click);
            lista.View = View.List;
            lista.SmallImageList = ikonyPlik;

            TabPage page = new TabPage();
            ListViewItem lItem;

            foreach (DataRow r in row)
            {
                // Columns are read by position: column 4 holds the caption and column 1 the object
                // id. A non-string value in column 4 makes the cast throw.
                lItem = new ListViewItem((string)r.ItemArray[4]);

                string obj_id = Convert.ToString(r.ItemArray[1]);
                string tag = sq.ObjDataPath + obj_id + "\\" + obj_id;
                // The tag joins the stored path and the extension with the ";$;$;$;" marker that
                // lista_Click splits on. For example, ObjDataPath "D:\obj\", id "42" and type
                // "pdf" give "D:\obj\42\42;$;$;$;.pdf".
                tag += ";$;$;$;";
                tag += "." + sq.Get_FileType(ref obj_id);

                lItem.Tag = tag;

                // Looks up "<type>.gif" in the icon list. A type with no matching icon gets image
                // 0.
                int imageIndex = ikonyPlik.Images.IndexOfKey(sq.Get_FileType(ref obj_id) + ".gif");
                if (imageIndex >= 0)
                {
                    lItem.ImageIndex = imageIndex;
                }
                else
                {
                    lItem.ImageIndex = 0;
                }

                lista.Items.Add(lItem);
            }

            page.Controls.Add(lista);
            lista.BackColor = Color.WhiteSmoke;
            lista.BorderStyle = BorderStyle.None;
            lista.Dock = DockStyle.Fill;
            page.Padding = new Padding(5);

            return page;
        }

        #endregion

        private void lista_Click(object sender, EventArgs e)
        {
            // Every failure in this handler, such as a missing temp path or a copy error, ends in
            // the empty catch, so a failed click shows nothing.
            try
            {

                ListView list = (ListView)sender;

                foreach (ListViewItem item in list.SelectedItems)
                {

                    string tag = (string)item.Tag;
                    string[] tmp = new string[1];
                    tmp[0] = ";$;$;$;";


                    // Splitting the example tag gives "D:\obj\42\42" as the source and ".pdf" as
                    // the extension.
                    var tmp2 = tag.Split(tmp, StringSplitOptions.RemoveEmptyEntries);

                    string source = tmp2[0];
                    string fileType = tmp2[1];

                    // The name is taken at this system's separator, so the path's backslashes
                    // become that first.
                    FileInfo fi = new FileInfo(tmp2[0].Replace('\\', Path.DirectorySeparatorChar));

                    string TempPath = "";
                    Language.GetApplicationPaths("Temp", ref TempPath);

                    // check if temp path exist
                    if (!Directory.Exists(TempPath))
                    {
                        Directory.CreateDirectory(TempPath);
                    }


                    if (fi.Exists)
                    {
                        // The copy is named after the stored file plus the extension, so "42" and
                        // ".pdf" give TempPath + "42.pdf". TempPath is concatenated directly, so
                        // it has to end with a separator.
                        string destPath = TempPath + fi.Name + fileType;

                        fi = new FileInfo(destPath);

                        // check if file exist
                        if (!fi.Exists)
                        {
                            File.Copy(source, destPath);
                        }

                        fi = new FileInfo(destPath);
                        if (fi.Exists)
                        {


                            System.Diagnostics.Process.Start(fi.FullName);

                        }
                    }
                }
            }
            catch
            {
            }
        }

        #region SETPARAM
        /// <summary>
        /// SetParam
        /// </summary>
        /// <param name="gdv">dgv</param>
        void SetParam(ref DataGridView gdv)
        {
            // Gives a grid a fixed, non-editable look. It uses single borders and no row headers,
            // and white selection colours keep selected cells looking unselected. Users cannot
            // add, delete, reorder or resize rows and columns, and columns stretch to fill the
            // width.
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
        #endregion
    }
}
