/*
 * Shows one or more item descriptions as HTML in WebBrowser controls inside a tab page.
 * CreateComponent makes one sub-page per row, nested in a FlatTabControl, when the table has
 * several rows, and a single page otherwise. FillTab loads each description, wraps it with the
 * embedded stylesheet, points its "[@@path@]" placeholders at the object-data folder and hooks
 * document clicks. ActiveElement_Click pulls a link target out of the clicked element and starts
 * it only when IsInObjData places it under SQL.ObjDataPath.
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
    using System.IO;

    [System.Runtime.InteropServices.ComVisible(true)]
    class CLASS_DESCRIPTIONHTML
    {
        #region ZMIENNE
        SQL sq;
        Multilangue tekstyopisow;
        ImageList imageList1 = new ImageList();

        string objdata_path;
        #endregion

        #region KONSTRUKTOR
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="sql">baza danych</param>
        /// <param name="tekstyopisow">klasa wielojęzyczności</param>
        /// <param name="PicPrev">klasa szybkiego podglądu grafik</param>
        public CLASS_DESCRIPTIONHTML(SQL sql, Multilangue TekstyOpisow, Picture_Preview5 PicPrev, Preview PreView)
        {
            sq = sql;
            tekstyopisow = TekstyOpisow;
            objdata_path = sq.ObjDataPath;
            objdata_path = objdata_path.Replace("\\", "/");
            objdata_path = "file:///" + objdata_path;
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

            // With several rows, each row becomes a sub-page captioned by its "nazwa" column. With
            // one row, that page is used directly. With none, the else branch throws on Rows[0].
            TabPage dtsCtrl = new TabPage();

            // przygotuj / wypełnij zakładkę
            if (dt.Rows.Count > 1)
            {
                dtsCtrl = new TabPage();
                FlatTabControl.FlatTabControl tabControl = new FlatTabControl.FlatTabControl();
                dtsCtrl.BackColor = Color.WhiteSmoke;
                dtsCtrl.Name = tekstyopisow.opisy;
                dtsCtrl.Text = tekstyopisow.opisy;

                foreach (DataRow row in dt.Rows)
                {
                    long id = (long)row["linkid"];
                    TabPage page = FillTab(ref id);

                    page.BackColor = Color.WhiteSmoke;
                    page.Text = row["nazwa"].ToString();

                    page.ImageIndex = 0;
                    tabControl.TabPages.Add(page);

                }
                tabControl.Dock = DockStyle.Fill;
                dtsCtrl.Controls.Add(tabControl);

            }

            else
            {
                long id = (long)dt.Rows[0]["linkid"];
                dtsCtrl = FillTab(ref id);

                dtsCtrl.BackColor = Color.WhiteSmoke;
                dtsCtrl.Name = tekstyopisow.opisy;
                dtsCtrl.Text = tekstyopisow.opisy;
                dtsCtrl.ImageIndex = 0;
            }

            return dtsCtrl;
        }


        // wypełnia zakładkę
        public TabPage FillTab(ref long act_id)
        {
            DataTable dt = new DataTable();

            sq.GetDescriptionHTML(ref act_id, ref dt);
            string s = (string)dt.Rows[0][0];
            string tempPath = "";
            Language.GetApplicationPaths("Temp", ref tempPath);

            System.IO.StreamReader ss;
            Assembly _assembly = Assembly.GetExecutingAssembly();
            System.IO.Stream _stream = _assembly.GetManifestResourceStream("AP2.Resources.Style_CSS.as.css");

            ss = new System.IO.StreamReader(_stream, System.Text.Encoding.UTF8);

            string style = ss.ReadToEnd();
            ss.Close();

            string head = @"<!DOCTYPE html PUBLIC "" -//W3C//DTD XHTML 1.0 Transitional//EN"" ""DTD/xhtml1-transitional.dtd"">" +
@"<html><head><meta http-equiv=""Content-Type"" content=""text/html; charset=utf-8"" />" +
@"<style type = ""text/css"">" + style + " </style>" +
@"</head>" +
"\t<body>";

            // The #F5F5F5 background matches the WhiteSmoke of the surrounding tab page.
            s = "<BODY BGCOLOR=\"#F5F5F5\">" + s;

            s = s.Replace("[@@path@]", objdata_path);
            // Puts target="_blank" in front of every "href" text in the description, including any
            // that appears outside a tag attribute.
            s = s.Replace("href", "target=\"_blank\" href");


            string foot = @"</body></html>";


            WebBrowser wBrowser = new WebBrowser();
            wBrowser.AllowWebBrowserDrop = false;
            wBrowser.IsWebBrowserContextMenuEnabled = false;
            wBrowser.WebBrowserShortcutsEnabled = false;
            wBrowser.DocumentText = head + s + foot;

            // Set after DocumentText, so the description is loaded first and the control does not
            // navigate away afterwards. Link clicks are then handled by ActiveElement_Click.
            wBrowser.AllowNavigation = false;

            // The document exists once loaded (never where the browser has no engine).
            wBrowser.DocumentCompleted += delegate
            {
                // Removing the handler before adding it keeps a single subscription even if
                // DocumentCompleted fires more than once.
                wBrowser.Document.Click -= new HtmlElementEventHandler(ActiveElement_Click);
                wBrowser.Document.Click += new HtmlElementEventHandler(ActiveElement_Click);
            };
            wBrowser.Invalidate();


            TabPage tabPage = new TabPage();

            tabPage.Controls.Add(wBrowser);
            wBrowser.Dock = DockStyle.Fill;

            return tabPage;
        }

        // click
        private void ActiveElement_Click(object sender, HtmlElementEventArgs e)
        {
            try
            {

                HtmlDocument hDoc = (HtmlDocument)sender;
                HtmlElement aElem = hDoc.ActiveElement;

                var outhtml = aElem.OuterHtml;
                if (aElem.InnerHtml.IndexOf("www.") < 0)
                {
                    string www = outhtml.Substring(outhtml.IndexOf(":") + 4);
                    string adresWEB = www.Substring(0, www.IndexOf('\"'));
                    if (IsInObjData(adresWEB))
                    {
                        // Only paths under the object-data folder are started. Anything thrown
                        // above, such as when no colon or quote is found, is caught by the empty
                        // catch and the click does nothing.
                        System.Diagnostics.Process.Start(adresWEB);
                    }
                }
            }
            catch
            {
            }
        }

        // sprawdza, czy plik leży w katalogu objdata
        private bool IsInObjData(string path)
        {
            // An empty ObjDataPath falls back to the current directory. The trailing separator
            // makes the prefix test stop at a folder boundary, so "D:\obj" does not match
            // "D:\objx\a.pdf". The comparison ignores case.
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(sq.ObjDataPath) ? "." : sq.ObjDataPath);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                basePath += Path.DirectorySeparatorChar;
            }
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }
        #endregion

    }
}
