/*
 * Builds a contact tab page for one object. FillKontaktLabel turns the rows that sq.PodajKontakt
 * leaves in a table into an HTML address block. Fill_OsobyKontaktowe appends a block of contact
 * persons, grouped by objid. FillTab_test writes both blocks into a temporary HTML file that a
 * WebBrowser shows. For each field, a row whose abbr equals sq.ActualLang wins, and a row in any
 * other language is the fallback. The browser's ObjectForScripting is this object, so the page's
 * www link reaches Test through window.external, and Test opens only http or https addresses.
 * FillKontakt is the entry point.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Data.SQLite;
using MidaNo;
using System.IO;
using System.Net;
using System.Diagnostics;
using System.Reflection;

namespace ClassDefinition
{	//KONTAKT
    public class CLASS_KONTAKT_III
    {
        private MidaNo.SQL sq;
        private MidaNo.Multilangue tekstyopisow;
        private bool algincenter;

        public CLASS_KONTAKT_III(MidaNo.SQL sql, MidaNo.Multilangue TekstyOpisow, bool AlginCenter)
        {	//Konstruktor
            this.sq = sql;
            tekstyopisow = TekstyOpisow;
            algincenter = AlginCenter;
        }
        /// <summary>
        /// Returns the finished tab, or null in two cases: FillKontaktLabel found no rows, or any
        /// step threw. A throwing step includes a missing stylesheet resource or an unwritable temp
        /// file. Callers must handle null.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public TabPage FillKontakt(ref long act_id)
        {
            try
            {


                TabPage Tbp = new TabPage(this.tekstyopisow.kontakt);
                Tbp.Name = "tbpKONTAKT";
                Tbp.BackColor = System.Drawing.Color.WhiteSmoke;
                string tekst = "";
                tekst = FillKontaktLabel(ref act_id);
                // A null from Fill_OsobyKontaktowe concatenates as an empty string, so the address
                // block alone is still shown.
                string Osoby_Kontaktowe = Fill_OsobyKontaktowe(ref act_id);
                // Only the address block decides whether a tab exists. With contact persons but no
                // address rows, the method still returns null.
                if (tekst != null)
                {
                    // FillTab_test creates its own TabPage, so name, colour and caption are set
                    // again on the page it returns.
                    Tbp = FillTab_test(tekst + Osoby_Kontaktowe);
                    Tbp.Name = "tbpKONTAKT";
                    Tbp.BackColor = System.Drawing.Color.WhiteSmoke;
                    Tbp.Text = this.tekstyopisow.kontakt;
                    return Tbp;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Wraps the fragment in a full XHTML page with the embedded stylesheet inlined. The page
        /// is written to helper.htm in the Temp application folder, and a new WebBrowser, docked to
        /// fill a fresh TabPage, is pointed at that file. The file is overwritten on every call
        /// because append is false.
        /// </summary>
        public TabPage FillTab_test(string tekst_html)
        {
            WebBrowser browser = new WebBrowser();
			browser.AllowWebBrowserDrop = false;
			browser.IsWebBrowserContextMenuEnabled = false;
			browser.WebBrowserShortcutsEnabled = false;
            // Exposing this object lets page script call the ComVisible Test method as
            // window.external.Test.
            browser.ObjectForScripting = this;
            browser.ScriptErrorsSuppressed = true;
			string tempPath = "";
            // GetApplicationPaths fills tempPath by reference. The file name is appended directly,
            // so the folder it returns must already end with a separator.
            MidaNo.Language.GetApplicationPaths("Temp", ref tempPath);
            tempPath = tempPath + "helper.htm";
            StreamReader sr;
			
            Assembly _EXECUTING_ASSEMBLY = Assembly.GetExecutingAssembly();
            // If the resource name does not match, GetManifestResourceStream returns null and the
            // StreamReader constructor throws. FillKontakt turns that exception into a null
            // result.
            System.IO.Stream str = _EXECUTING_ASSEMBLY.GetManifestResourceStream("AP2.Resources.Style_CSS.as.css");
            sr = new StreamReader(str, System.Text.Encoding.UTF8);
            string css = sr.ReadToEnd();
            sr.Close();
            string tekst = "<!DOCTYPE html PUBLIC \" -//W3C//DTD XHTML 1.0 Transitional//EN\" \"DTD/xhtml1-transitional.dtd\"><html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" /><style type = \"text/css\">" + css + " </style></head>" +
                           "\t<body>";
            StreamWriter sw = new StreamWriter(tempPath, false, System.Text.Encoding.UTF8);
            sw.Write(tekst);
            // A second BODY tag carrying the background colour is placed in front of the fragment,
            // inside the body already opened above.
            tekst_html = "<BODY BGCOLOR=\"#F5F5F5\">" + tekst_html;
            sw.Write(tekst_html);
            tekst = "</body></html>";
            sw.Write(tekst);
            sw.Close();


            // Navigation uses a file URI built from the temp path. The Uri constructor throws
            // UriFormatException if that path is relative.
            Uri adres = new Uri(tempPath);
            browser.Url = adres;
            browser.Invalidate();

            TabPage tabPage = new TabPage();

            tabPage.Controls.Add(browser);
			browser.Dock = DockStyle.Fill;
            return tabPage;

        }
        [System.Runtime.InteropServices.ComVisible(true)]
        public void Test(string test)
        {
            if (string.IsNullOrEmpty(test))
                return;
            string adres = test.Trim();
            if (!adres.StartsWith("http://", StringComparison.OrdinalIgnoreCase) && !adres.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                adres = "http://" + adres;
            Uri uri;
            if (Uri.TryCreate(adres, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                Process.Start(uri.AbsoluteUri);
        }
        public string FillKontaktLabel(ref long act_id)	//umożliwia wypełienie tbp_KONTAKT
        {
            DataTable Dane = new DataTable();
            DataRowCollection Row = Dane.Rows;
            string Tekst = "";
            string ValuTemp = "";

            sq.PodajKontakt(ref act_id, ref Dane);

            Row = Dane.Rows;
            int ile_pol = Dane.Rows.Count;
            // The arrays hold at least 15 slots, so the fixed indices up to 9 stay valid even when
            // there are only a few rows.
            if (ile_pol < 15)
                ile_pol = 15;
            string[] kontakt = new string[ile_pol];
            string[] kontakt_default = new string[ile_pol];


            foreach (DataRow ROW in Row)
            {
                // ValuTemp only records that rows existed. Every row adds at least a newline, so
                // it stays empty exactly when the table has no rows.
                ValuTemp += ROW["field"].ToString() + "\n";

                switch (ROW["field"].ToString())
                {
                    case "name":
                        if (ROW["abbr"].ToString() == sq.ActualLang) kontakt[0] = ROW["value"].ToString();
                        else
                            kontakt_default[0] = ROW["value"].ToString();
                        break;
                    case "address":
                        if (ROW["abbr"].ToString() == sq.ActualLang) kontakt[1] = ROW["value"].ToString();
                        else
                            kontakt_default[1] = ROW["value"].ToString();
                        break;
                    case "postcode":
                        if (ROW["abbr"].ToString() == sq.ActualLang) kontakt[2] = ROW["value"].ToString();
                        else
                            kontakt_default[2] = ROW["value"].ToString();
                        break;
                    case "city":
                        if (ROW["abbr"].ToString() == sq.ActualLang) kontakt[3] = ROW["value"].ToString();
                        else
                            kontakt_default[3] = ROW["value"].ToString();
                        break;
                    case "country":
                        if (ROW["abbr"].ToString() == sq.ActualLang) kontakt[4] = ROW["value"].ToString();
                        else
                            kontakt_default[4] = ROW["value"].ToString();
                        break;
                    case "desc":
                        if (ROW["abbr"].ToString() == sq.ActualLang) kontakt[5] = ROW["value"].ToString();
                        else
                            kontakt_default[5] = ROW["value"].ToString();
                        break;
                    case "phone":
                        if (ROW["abbr"].ToString() == sq.ActualLang) kontakt[6] = ROW["value"].ToString();
                        else
                            kontakt_default[6] = ROW["value"].ToString();
                        break;
                    case "fax":
                        if (ROW["abbr"].ToString() == sq.ActualLang) kontakt[7] = ROW["value"].ToString();
                        else
                            kontakt_default[7] = ROW["value"].ToString();
                        break;
                    case "email":
                        if (ROW["abbr"].ToString() == sq.ActualLang) kontakt[8] = ROW["value"].ToString();
                        else
                            kontakt_default[8] = ROW["value"].ToString();
                        break;
                    case "www":
                        if (ROW["abbr"].ToString() == sq.ActualLang) kontakt[9] = ROW["value"].ToString();
                        else
                            kontakt_default[9] = ROW["value"].ToString();
                        break;
                    default:
                        break;
                }
            }
            // With no rows the method returns null, which makes FillKontakt return null. Rows
            // whose field matches no case still produce the block, with empty values.
            if (ValuTemp.Length > 0)
            {
                Tekst = "";
                for (int i = 0; i < kontakt.Length; i++)
                {
                    // A slot still empty in the current language takes the other-language value,
                    // or stays null if neither exists.
                    if (kontakt[i] == null) kontakt[i] = kontakt_default[i];
                }
                // A null from ZakodujHtml concatenates as nothing. Missing fields therefore leave
                // empty lines and bare Tel: and Fax: labels.
                Tekst = "<strong>" + ZakodujHtml(kontakt[0]) + "</strong><br>" + ZakodujHtml(kontakt[1]) + "<br>" + ZakodujHtml(kontakt[2]) + " " + ZakodujHtml(kontakt[3]) + "<br>" + ZakodujHtml(kontakt[4]) + "<br>";
                Tekst += "Tel: " + ZakodujHtml(kontakt[6]) + "<br>" + "Fax: " + ZakodujHtml(kontakt[7]) + "<br>";
                Tekst += "Email: <a href=\"mailto:" + ZakodujHtml(kontakt[8]) + "\">" + ZakodujHtml(kontakt[8]) + "</a><br>";
                // The href is '#', so a click does not navigate the embedded browser. The encoded
                // URL sits in data-url, and reading the attribute yields the decoded text that
                // Test receives.
                Tekst += "www: <a href=\"#\" data-url=\"" + ZakodujHtml(kontakt[9]) + "\" onclick=\"window.external.Test(this.getAttribute('data-url'))\" >" + ZakodujHtml(kontakt[9]) + "</a><br>";
                // Slot 5 is appended without encoding, so markup stored in desc is rendered as
                // markup. The Replace then turns any &nbsp; left in the whole text into a plain
                // space.
                Tekst += "<br><br>" + kontakt[5];
				Tekst = Tekst.Replace("&nbsp;", " ");
                return Tekst;
            }
            else
                return null;
        }
        /// <summary>
        /// Reads the rows that sq.PodajOsobeKontaktowa leaves in Dane, using the same per-language
        /// slot rules as FillKontaktLabel plus occupation in slot 10. With no rows it returns null.
        /// Otherwise it returns a ContactPersons div: a heading followed by the per-person blocks
        /// from FillProducerKontakt.
        /// </summary>
        public string Fill_OsobyKontaktowe(ref long act_id)	//umożliwia wypełienie tbp_KONTAKT
        {
            DataTable Dane = new DataTable();
            DataRowCollection Row = Dane.Rows;
            string Tekst = "";
            string ValuTemp = "";

            sq.PodajOsobeKontaktowa(ref Dane);

            Row = Dane.Rows;
            int ile_pol = Dane.Rows.Count;
            if (ile_pol < 15)
                ile_pol = 15;
            string[] kontakt = new string[ile_pol];
            string[] kontakt_default = new string[ile_pol];


            foreach (DataRow ROW in Row)
            {
                ValuTemp += ROW["field"].ToString() + "\n";

                switch (ROW["field"].ToString())
                {
                    case "name":
                        if (ROW["abbr"].ToString() == sq.ActualLang) kontakt[0] = ROW["value"].ToString();
                        else
                            kontakt_default[0] = ROW["value"].ToString();
                        break;
                    case "address":
                        if (ROW["abbr"].ToString() == sq.ActualLang) kontakt[1] = ROW["value"].ToString();
                        else
                            kontakt_default[1] = ROW["value"].ToString();
                        break;
                    case "postcode":
                        if (ROW["abbr"].ToString() == sq.ActualLang) kontakt[2] = ROW["value"].ToString();
                        else
                            kontakt_default[2] = ROW["value"].ToString();
                        break;
                    case "city":
                        if (ROW["abbr"].ToString() == sq.ActualLang) kontakt[3] = ROW["value"].ToString();
                        else
                            kontakt_default[3] = ROW["value"].ToString();
                        break;
                    case "country":
                        if (ROW["abbr"].ToString() == sq.ActualLang) kontakt[4] = ROW["value"].ToString();
                        else
                            kontakt_default[4] = ROW["value"].ToString();
                        break;
                    case "desc":
                        if (ROW["abbr"].ToString() == sq.ActualLang) kontakt[5] = ROW["value"].ToString();
                        else
                            kontakt_default[5] = ROW["value"].ToString();
                        break;
                    case "phone":
                        if (ROW["abbr"].ToString() == sq.ActualLang) kontakt[6] = ROW["value"].ToString();
                        else
                            kontakt_default[6] = ROW["value"].ToString();
                        break;
                    case "fax":
                        if (ROW["abbr"].ToString() == sq.ActualLang) kontakt[7] = ROW["value"].ToString();
                        else
                            kontakt_default[7] = ROW["value"].ToString();
                        break;
                    case "email":
                        if (ROW["abbr"].ToString() == sq.ActualLang) kontakt[8] = ROW["value"].ToString();
                        else
                            kontakt_default[8] = ROW["value"].ToString();
                        break;
                    case "www":
                        if (ROW["abbr"].ToString() == sq.ActualLang) kontakt[9] = ROW["value"].ToString();
                        else
                            kontakt_default[9] = ROW["value"].ToString();
                        break;
                    case "occupation":
                        if (ROW["abbr"].ToString() == sq.ActualLang) kontakt[10] = ROW["value"].ToString();
                        else
                            kontakt_default[10] = ROW["value"].ToString();
                        break;
                    default:
                        break;
                }
            }
            if (ValuTemp.Length > 0)
            {
                Tekst = "";
                for (int i = 0; i < kontakt.Length; i++)
                {
                    if (kontakt[i] == null) kontakt[i] = kontakt_default[i];
                }
                Tekst = "<div class=\"ContactPersons\"><h3> Osoby kontaktowe </h3><br>";
                // FillProducerKontakt leaves its argument unchanged and returns only the persons'
                // HTML, so the heading appears once, before the blocks.
                Tekst += this.FillProducerKontakt(ref Tekst);
                Tekst += "</div>";

                return Tekst;
            }
            else
                return null;
        }
        /// <summary>
        /// Builds one block per run of equal objid values in the rows that
        /// sq.PodajKontakt_ProducerID_Step1 leaves in Dane. A person's rows must be adjacent,
        /// because an objid that returns after a different one starts a new block. Each block joins
        /// the non-null slots in slot order and ends with a newline and two line breaks. Empty
        /// blocks are dropped.
        /// </summary>
        private string FillProducerKontakt(ref string Tekst)
        {
            DataTable Dane = new DataTable();
            DataRowCollection Row = Dane.Rows;
            sq.PodajKontakt_ProducerID_Step1(ref Dane);
            long id = 0;
            string TabTabKontaktu;
            TabTabKontaktu = "";
            string TabKontakt;
            TabKontakt = "";
            string[] Kontakt = new string[50];
            foreach (DataRow dr in Dane.Rows)
            {
                // Unboxing with (long) needs objid to hold Int64 values, or it throws
                // InvalidCastException. id starts at 0, so the first row flushes the still-empty
                // array, which adds nothing.
                if (id != (long)dr["objid"])
                {
                    id = (long)dr["objid"];
                    TabKontakt = "";
                    foreach (string S1 in Kontakt)
                    {
                        if (S1 == null)
                            continue;
                        else
                            TabKontakt += S1;

                    }
                    if (TabKontakt.Length > 0)
                        TabTabKontaktu += TabKontakt + "\n<br><br>";
                    Kontakt = new string[50];
                }

                // The row is stored after the flush, so it belongs to the block just started.
                // Example: rows 7 name, 7 email, 9 phone give a block for 7 with the bold name and
                // a mailto link, then a block for 9 with " tel: " and the number.
                this.FillProducerKontakt_Data(dr, ref Kontakt);

            }
            // The last person's block is flushed here, because no later objid change triggers it.
            TabKontakt = "";
            foreach (string S1 in Kontakt)
            {
                if (S1 == null)
                    continue;
                else
                    TabKontakt += S1;

            }
            if (TabKontakt.Length > 0)
                TabTabKontaktu += TabKontakt + "\n<br><br>";
            return TabTabKontaktu;
        }
        /// <summary>
        /// Null passes through, so callers can concatenate missing values as nothing. &amp;nbsp;
        /// becomes a space before encoding; otherwise it would appear on the page as the literal
        /// text &amp;nbsp;.
        /// </summary>
        private static string ZakodujHtml(string wartosc)
        {
            if (wartosc == null)
                return null;
            return WebUtility.HtmlEncode(wartosc.Replace("&nbsp;", " "));
        }
        /// <summary>
        /// Maps one row's nazwa value to a fixed slot: 0 bold name, 1 italic occupation with a line
        /// break, 2 mailto link, 3 phone. Output follows slot order, not row order. A repeated
        /// field overwrites its slot, and other field values are ignored.
        /// </summary>
        private void FillProducerKontakt_Data(DataRow dr, ref string[] Kontakt)
        {
            switch (dr["field"].ToString())
            {
                case "name":
                    Kontakt[0] = "<strong>" + ZakodujHtml(dr["nazwa"].ToString()) + "</strong>, ";
                    break;
                case "occupation":
                    Kontakt[1] = "<em>" + ZakodujHtml(dr["nazwa"].ToString()) + "</em>, <br>";
                    break;
                case "email":
                    Kontakt[2] = " <a href=\"mailto:" + ZakodujHtml(dr["nazwa"].ToString()) + "\">" + ZakodujHtml(dr["nazwa"].ToString()) + "</a>";

                    break;
                case "phone":
                    Kontakt[3] = " tel: " + ZakodujHtml(dr["nazwa"].ToString());
                    break;
                default:
                    break;
            }
        }
    }
}
