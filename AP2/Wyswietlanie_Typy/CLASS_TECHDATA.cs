/*
 * Renders an item's technical data as HTML tables in tab pages. CreateComponent passes the rows to
 * FillTab and then sets the localized caption. For each row, FillTab uses the row's "linkid" to
 * fetch parameter, value and unit rows through SQL.DaneTechniczne_LINK_Dana_Wartosc_Jednostka. It
 * turns them into a table with CreateTableHTML and ObjTblToStringHTML and shows that table in a
 * WebBrowser styled by an inline stylesheet. SetParam and datagird_SelectionChanged work on
 * DataGridView controls instead.
 */
namespace Wyswietlanie_Typy
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using AP2;
    using MidaNo;
    using Wyswietlanie;
    
    class CLASS_TECHDATA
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
        #endregion

        #region KONSTRUKTOR
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="sql">baza danych</param>
        /// <param name="tekstyopisow">klasa wielojęzyczności</param>
        /// <param name="PicPrev">klasa szybkiego podglądu grafik</param>
        public CLASS_TECHDATA(SQL sql, Multilangue TekstyOpisow, Picture_Preview5 PicPrev, Preview PreView)
        {
            sq = sql;
            tekstyopisow = TekstyOpisow;
            picPreview1 = PicPrev;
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
            // A missing bullet resource leaves the stream null, and Image.FromStream throws before
            // any tab is built.
            Image bitmap = Image.FromStream(imagestream);
            bitmap.Dispose();
            imagestream.Dispose();

            imageList1 = new ImageList();
            imageList1.ImageSize = new Size(16, 16);

            TabPage dtsCtrl = FillTab(ref dt, ref act_id, robic_zakładki, FullTreePath);

            dtsCtrl.BackColor = Color.WhiteSmoke;
            dtsCtrl.Name = tekstyopisow.danetechniczne;
            dtsCtrl.Text = tekstyopisow.danetechniczne;
            dtsCtrl.ImageIndex = 0;

            return dtsCtrl;
        }


        // wypełnia kartę
        public TabPage FillTab(ref DataTable dt, ref long act_id, bool robic_zakładki, string FullTreePath)
        {
            // With exactly one row, its page is returned as soon as it is built and mainTab is not
            // used. With more rows, every page goes into fTab inside mainTab. With no rows,
            // mainTab holds an empty fTab.
            TabPage mainTab = new TabPage();
            FlatTabControl.FlatTabControl fTab = new FlatTabControl.FlatTabControl();
            DataRowCollection row = dt.Rows;
            string id;
            DataTable techData;

            foreach (DataRow r in row)
            {
                // The link id is passed on as text here, while the description classes unbox it as
                // a long.
                id = r["linkid"].ToString();
                techData = new DataTable();

                sq.DaneTechniczne_LINK_Dana_Wartosc_Jednostka(ref id, ref techData);

                #region karty
                TabPage page = new TabPage();
                page.ImageIndex = 0;
                Assembly _assembly = Assembly.GetExecutingAssembly();
                System.IO.Stream _stream = _assembly.GetManifestResourceStream("AP2.Resources.Style_CSS.as.css");

                System.IO.StreamReader ss;
                ss = new System.IO.StreamReader(_stream, System.Text.Encoding.UTF8);

                ss.ReadToEnd();

                // The page's styles come from this literal. The "table.std", "tr.even" and
                // "tr.odd" rules give the header its blue background and the data rows their
                // alternating colours.
                string style = @"input, textarea {
  border:1px solid #333333;
  font-size:11px;
  margin:0pt;
  outline-style:none;
  padding:1px;
}
input, textarea, select, button {
  font-family:Arial,sans-serif;
  font-size:11px;
}

body {
	margin: 10px;	padding: 0;
	
	
	font-family: Arial,sans-serif;
	font-size: 11px;
	color: black;
}

a {color: #555; outline: none;}
a:hover {color: #08a0eb;}

a img {border: 0;}

p {margin: 0 0 10px 0;}

table {
	margin-bottom: 5px;
	border-collapse: collapse;
	border: 1px solid black;
}
table th, table td {
	empty-cells: show;
	border: 1px solid black;
	padding: 1px;
}
table.noborder {border:none;}
table.noborder td {border:none;}

table th.sortCol {
	background-color: #ffffd5;
}

table.std {width: 100%;}
table.std tr th {background-color: #08a0eb; color: white; text-align: center;}
table.std tr.even {background-color: #e5f3ff;}
table.std tr.odd {background-color: white;}
table.std tr td {padding:3px;}

.note {font-size:9px; color:#888;}
.blue {color: #08a0eb;}

.Calculation h3 {
  font-size:12px !important;
  font-weight:bold;
  line-height:16px;
}
  border-color:#DDDDDD;
.Calculation table input, .Calculation table select {
  width:50px;
}
.ContactPersons h3 {font-size: 12px; margin-bottom:3px;}";

                ss.Close();

                string head = @"<!DOCTYPE html PUBLIC "" -//W3C//DTD XHTML " +
                    @"1.0 Transitional//EN"" ""DTD/xhtml1-transitional.dtd"">" +
                    @"<html><head><meta http-equiv=""Content-Type"" content=""text/html; charset=utf-8"" />" +
                    @"<style type = ""text/css"">" + style + " </style>" +
                    @"</head>" +
                    "\t<body>";

                string table = CreateTableHTML(techData, id);
                WebBrowser wBrowser = new WebBrowser();

                // The #F5F5F5 background matches the WhiteSmoke of the tab page.
                table = "<BODY BGCOLOR=\"#F5F5F5\">" + table;

                string tableE = @"</body></html>";

                wBrowser.DocumentText = head + table + tableE;

                wBrowser.Invalidate();
                page.Controls.Add(wBrowser);
                wBrowser.Dock = DockStyle.Fill;

                // Each page is captioned by its row's "nazwa" column.
                page.Text = r["nazwa"].ToString();
                page.ImageIndex = 0;
                page.Invalidate();
                page.Padding = new Padding(10);
                page.ImageIndex = 0;
                // row.Count is the size of the whole table, so the early return can only happen on
                // the first and only pass.
                if (row.Count == 1)
                {
                    return page;

                }
                else
                {
                    fTab.TabPages.Add(page);

                }
                #endregion
            }
            mainTab.Controls.Add(fTab);
            fTab.Dock = DockStyle.Fill;

            return mainTab;
        }

        string ObjTblToStringHTML(object[] obj, bool even)
        {
            // Builds one table row. The even flag picks class "even" or "odd", a null entry adds
            // no cell at all, and text containing "InputField" becomes a text input.
            string ret = "<tr ";

            if (even)
            {
                ret += "class=\"even\">";
            }
            else
            {
                ret += "class=\"odd\">";
            }


            foreach (object o in obj)
            {
                if (o != null)
                {
                    // Any text containing the marker has its first ten characters, the length of
                    // "InputField", cut off, and the rest becomes the input's value. For example,
                    // "InputField12" gives value "12", and every such input is named "v_10".
                    if (o.ToString().IndexOf("InputField") >= 0)
                    {
                        ret += "<td>";
                        ret += "<input type=\"text\" name=\"v_10\" value=\"";

                        string st = o.ToString();
                        st = st.Substring("InputField".Length, st.Length - "InputField".Length);
                        ret += st + "\" />";
                        ret += "</td>";
                    }
                    else
                    {
                        // The text goes into the cell unencoded, so any markup in a value is
                        // rendered as markup.
                        ret += "<td>" + o.ToString() + "</td>";
                    }
                }
            }
            ret += "</tr>";

            return ret;
        }

        string CreateTableHTML(DataTable tabelaTemplate, string Template_Id)
        {
            string title = "";

            // The heading is emitted with an empty title span, before the fixed "Nazwa"/"Wartość"
            // header row.
            string html = @"<h3><span>" + title + @"</span> </h3>";

            html += "<table class=\"std\"><tbody><tr><th width=\"50%\">Nazwa</th><th>Wartość</th></tr>";

            // The first data row gets class "odd", the second "even", and so on alternately.
            bool even = false;
            foreach (DataRow r in tabelaTemplate.Rows)
            {
                object[] ob = new object[2];
                ob[0] = r["param"].ToString();
                // The value and unit are joined with a space, so "230" and "V" give "230 V". An
                // empty unit leaves a trailing space.
                ob[1] = r["value"].ToString() + " " + r["unit_name"].ToString();

                html += ObjTblToStringHTML(ob, even);

                even = !even;
            }

            html += @"</tbody></table>";

            return html;
        }

        private void datagird_SelectionChanged(System.Object sender, System.EventArgs e)
        {
            // Unselects each selected row and sets the grid's selection colour to that row's own
            // back colour, so a click leaves no visible selection.
            DataGridView dgv = (DataGridView)sender;
            DataGridViewSelectedRowCollection rows = dgv.SelectedRows;

            foreach (DataGridViewRow row in rows)
            {
                dgv.DefaultCellStyle.SelectionBackColor = row.DefaultCellStyle.BackColor;
                row.Selected = false;
            }
        }
        #endregion

        #region SETPARAM
        /// <summary>
        /// SetParam
        /// </summary>
        /// <param name="gdv">dgv</param>
        void SetParam(ref DataGridView gdv)
        {
            // Uses the same fixed, non-editable grid look as in the file list, plus a white
            // background. Turning off EnableHeadersVisualStyles lets header styles set in code
            // take effect.
            gdv.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            gdv.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            gdv.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            gdv.BorderStyle = BorderStyle.None;
            gdv.BackgroundColor = Color.White;
            gdv.EnableHeadersVisualStyles = false;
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
