/*
 * Builds tabbed calculation pages inside embedded web browsers and recalculates them when the
 * page's button is pressed. For each calculation row, FillTab loads parameters, their limits and
 * descriptions, and formulas through the SQL helper, then renders them as an HTML form whose
 * button calls CalculateAction through window.external. A WBDocuments record per tab keeps that
 * calculation's parameter and formula lists, and CalculateAction swaps those lists back into the
 * shared working fields before reading the user's inputs from the page DOM. Formulas are evaluated
 * in order by a VBScript ScriptControl after #NAME tokens are replaced by parameter values or
 * earlier results. Template result tables are then written into the same browser beneath the
 * regenerated form.
 */
using MidaNo;
using FlatTabControl;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Globalization;
using MSScriptControl;

namespace Wyswietlanie_Typy
{
    /// <summary>
    /// Each browser's ObjectForScripting is set to this instance, so the button's
    /// window.external.CalculateAction call lands on the public CalculateAction below.
    /// </summary>
    public  class WebBrowserObjectForScripting
    {
        /// <summary>
        /// Every loader calls this helper, so it must be assigned before FillTab runs.
        /// </summary>
        public SQL sq;
        /// <summary>
        /// Holds the document head plus the parameter form; GenerateParamTable rebuilds it, and
        /// callers append results and the closing tags.
        /// </summary>
        string txt_HTML_HeadParameter;
        /// <summary>
        /// One formula: other formulas and templates refer to it as #var_Name, formel is the
        /// expression, and var_calculated stays 0 until MakeCalculation stores a result, or -1 on
        /// failure.
        /// </summary>
        public struct FormelVal
        {
            public string var_Name;
            public string formel;
            public double var_calculated;
        }
        /// <summary>
        /// One parameter. valuelist and namelist are parallel, so the name at k labels the value at
        /// k, and both are created only for non-constant parameters. val_Min and val_Max are only
        /// displayed beside the input.
        /// </summary>
        public struct VarNameVal
        {
            public string var_Name;
            public double value;
            public List<double> valuelist;
            public List<string> namelist;
            public string var_Description;
            public string var_Unit;
            public bool var_Constant;
            public double val_Max;
            public double val_Min;
        }
        /// <summary>
        /// Working lists for the calculation being built or recalculated. FillTab replaces them per
        /// row, and CalculateAction points them back at the clicked tab's record.
        /// </summary>
        private ArrayList lista_var_NameValue = new ArrayList();
        private ArrayList lista_FormelVal = new ArrayList();
        private ArrayList lista_FormelVal_Calculated = new ArrayList();
        /// <summary>
        /// Replaced for every row in FillTab; CalculateAction uses the browser found on the tab
        /// page instead.
        /// </summary>
        private WebBrowser wb = new WebBrowser();
        /// <summary>
        /// Per-tab record. It holds references to that tab's lists, not copies, so changes made
        /// through the working fields persist in it.
        /// </summary>
        struct WBDocuments
        {
            public string DocumentText;
            public string linkId;
            public string TabName;
            public ArrayList lista_var_NameValue ;
            public ArrayList lista_FormelVal ;                
            public ArrayList lista_FormelVal_Calculated ;      
        }
        private List<WBDocuments> lista_kalkulacji_html;
        FlatTabControl.FlatTabControl calculationsSubPages;
        TabPage calculationsMainPage;
       /// <summary>
       /// Each parse here first maps '.' to ',' and then uses this provider, so "3.75" and "3,75"
       /// both give 3.75.
       /// </summary>
       public static IFormatProvider GetNumberFormatInfo()
        {
            NumberFormatInfo nfi = new NumberFormatInfo();
            nfi.NumberDecimalSeparator = ",";
            return nfi;

        }
        /// <summary>
        /// Builds one tab per row of dt. With several rows, the tabs go into calculationsSubPages
        /// inside a container page that is returned. With one row, that row's page is returned
        /// directly. With no rows, an empty container is returned.
        /// </summary>
        public TabPage FillTab(ref DataTable dt,ref long act_id,bool robic_zakładki, string FullTreePath)
        {
            TabPage PutKalkulację = new TabPage();
            calculationsSubPages = new FlatTabControl.FlatTabControl();
            DataRowCollection dr = dt.Rows;
            lista_kalkulacji_html = new List<WBDocuments>();

            foreach (DataRow row in dr)
            {
                TabPage newTabPage = new TabPage();
                newTabPage.BackColor = Color.WhiteSmoke;
                newTabPage.ImageIndex = 0;
                // linkId becomes the tab's Name, the key CalculateAction uses to find it again.
                string linkId = row["linkid"].ToString();
                wb = new WebBrowser();
                this.txt_HTML_HeadParameter = "";
                // Fresh lists per row are needed because DC below stores these references; reusing
                // them would make all tabs share one list.
                this.lista_var_NameValue = new ArrayList();
                this.lista_FormelVal = new ArrayList();
                this.lista_FormelVal_Calculated = new ArrayList();
                // Fills txt_HTML_HeadParameter with the head and form and loads this calculation's
                // parameters and formulas into the new lists.
                this.GenerateParamTable(ref linkId, true);
                this.wb.DocumentText = this.txt_HTML_HeadParameter + "</body></html>";
                this.wb.Invalidate();
                 newTabPage.Controls.Add(this.wb);
                 wb.Dock = DockStyle.Fill;
                wb.AllowWebBrowserDrop = false;
                wb.IsWebBrowserContextMenuEnabled = false;
                wb.WebBrowserShortcutsEnabled = false;
                // Lets the form's button reach CalculateAction.
                wb.ObjectForScripting = this;
                string DescriptionName = row["nazwa"].ToString();
                    // Snapshot of this tab's HTML and list references, looked up later by linkId.
                    WBDocuments DC;
                    DC.DocumentText = txt_HTML_HeadParameter;
                    DC.linkId = linkId;
                    DC.TabName = DescriptionName;
                    DC.lista_var_NameValue = this.lista_var_NameValue;
                    DC.lista_FormelVal = this.lista_FormelVal;
                    DC.lista_FormelVal_Calculated = this.lista_FormelVal_Calculated;

                    lista_kalkulacji_html.Add(DC);
                    newTabPage.Name = linkId;
                    newTabPage.Text = DescriptionName;
                    newTabPage.ImageIndex = 0;
                    newTabPage.Invalidate();              
                    newTabPage.Padding = new Padding(10);
                    newTabPage.ImageIndex = 0;
                    // On the single-row path calculationsSubPages stays empty, which is how
                    // CalculateAction knows to use calculationsMainPage.
                    if (dr.Count > 1)
                    {
                        calculationsSubPages.TabPages.Add(newTabPage);

                    }
                    else
                    {

                        calculationsMainPage = newTabPage;
                        return newTabPage;
                    }
            }
            PutKalkulację.Controls.Add(calculationsSubPages);
            calculationsSubPages.Dock = DockStyle.Fill;
            return PutKalkulację;
        }
        /// <summary>
        /// Appends this calculation's formulas, in table order, to the current lista_FormelVal;
        /// errors are shown in message boxes and do not stop the caller.
        /// </summary>
        void FillAction(ref String linkId)
        {
            try
            {
                DataTable calcsAction = new DataTable();
                sq.Get_CalcsAction(ref linkId, ref calcsAction);

                foreach (DataRow row in calcsAction.Rows)
                {
                    FormelVal formelVal = new FormelVal();
                    formelVal.formel = row["equation"].ToString();
                    formelVal.var_Name = row["varname"].ToString();
                    this.lista_FormelVal.Add(formelVal);
                }
            }
            catch ( Exception err )
            {
                MessageBox.Show(err.ToString());
                MessageBox.Show("Błąd!");
            }
        }
        /// <summary>
        /// Opens the calculation's div and table header, and returns the button caption through
        /// button_text. When several rows share a field, the last one wins.
        /// </summary>
        void FillTableHeader(ref string button_text, ref string html_text,ref string calcID)
        {
            DataTable clacsTableDesc = new DataTable();
            sq.Get_CalcsTableDescription(ref calcID, ref clacsTableDesc);
            html_text += "<div class=\"Calculation\" id=\"" +calcID + "\">";
            html_text += "<table class=\"std\"><tbody>" + "<tr>"
                                      + "<th width=\"50%\">" + "Nazwa" + "</th>"
                                      + "<th>" + "Wartość" + "</th>";
            String Name = "";
            String description = "Opis";
            foreach (DataRow row in clacsTableDesc.Rows)
            {
                if (row["field"].ToString() == "button")
                {
                    button_text = row["value"].ToString();
                }
                if (row["field"].ToString() == "name")
                {
                    Name = row["value"].ToString();
                }
                if (row["field"].ToString() == "desc")
                {
                    description = row["value"].ToString();
                }
            }
            // The heading text is the last "name" row's value, or empty when there is none.
            Name = "<h3><span>" + Name + "</span> </h3>";
            html_text += Name;
        }
        /// <summary>
        /// Appends the table, the parameter rows and the button to html_text. When GenerateNewList
        /// is false, the database is not read and the current lista_var_NameValue is rendered, so a
        /// redraw shows the values last read back from the page.
        /// </summary>
        void FillParameter(ref string linkId, ref string html_text,bool GenerateNewList)
        {
            string button_text = "";
            IFormatProvider ifp = GetNumberFormatInfo();
            FillTableHeader( ref button_text, ref html_text,ref  linkId);
            if (GenerateNewList)
            {
                DataTable clacsParam = new DataTable();
                sq.Get_CalcsParam(ref linkId, ref clacsParam);
                string language = "pl";
                foreach (DataRow row in clacsParam.Rows)
                {
                    VarNameVal varNameVal = new VarNameVal();
                    string s = row["value"].ToString();
                    // For example "2.5" becomes "2,5" and parses to 2.5 with the comma provider.
                    s = s.Replace(".", ",");
                    varNameVal.value = Convert.ToDouble(s, ifp);
                    varNameVal.var_Name = (string)row["varname"];
                    // Convert.ToBoolean on a string accepts only "True" or "False", ignoring case;
                    // any other text throws out of FillParameter.
                    varNameVal.var_Constant = Convert.ToBoolean(row["constant"].ToString());

                    if (varNameVal.var_Constant == false)
                    {
                        DataTable clacsParamMinMax = new DataTable();
                        string paramObjId = row["objid"].ToString();
                        sq.Get_CalcsParamMinMax(ref paramObjId, ref clacsParamMinMax, ref language);
                        // Sized to the row count; min, max and list rows are told apart by their
                        // "type" column.
                        varNameVal.valuelist = new List<double>(clacsParamMinMax.Rows.Count);
                        varNameVal.namelist = new List<string>(clacsParamMinMax.Rows.Count);
                        foreach (DataRow rowMaxMin in clacsParamMinMax.Rows)
                        {
                            // A limit or list row whose value fails to convert is skipped, so a
                            // missing min or max stays 0.
                            try
                            {
                                if (rowMaxMin["type"].ToString() == "min")
                                {
                                    s = rowMaxMin["value"].ToString();
                                    s = s.Replace(".", ",");
                                    varNameVal.val_Min = Convert.ToDouble(s, ifp);
                                }
                                else if (rowMaxMin["type"].ToString() == "max")
                                {
                                    s = rowMaxMin["value"].ToString();
                                    s = s.Replace(".", ",");
                                    varNameVal.val_Max = Convert.ToDouble(s, ifp);
                                }
                                else if (rowMaxMin["type"].ToString() == "list")
                                {
                                    s = rowMaxMin["value"].ToString();
                                    s = s.Replace(".", ",");
                                    varNameVal.valuelist.Add(Convert.ToDouble(s, ifp));
                                    varNameVal.namelist.Add((string)rowMaxMin["nazwa"]);
                                }
                            }
                            catch (Exception)
                            { }
                        }
                    }
                    {
                        DataTable clacsParamDesc = new DataTable();
                        string descObjId = row["objid"].ToString();
                        sq.Get_CalcsParamDescription(ref descObjId, ref clacsParamDesc);
                        foreach (DataRow rowDesc in clacsParamDesc.Rows)
                        {
                            if (rowDesc["field"].ToString() == "name")
                                varNameVal.var_Description = rowDesc["value"].ToString();
                            else if (rowDesc["field"].ToString() == "unit")
                                varNameVal.var_Unit = rowDesc["value"].ToString();

                        }
                        this.lista_var_NameValue.Add(varNameVal);

                    }
                }
            }
            // Renders whichever list is current, whether it was just loaded or reused.
            FillTableParameterValues(ref html_text);
            html_text += "</tbody></table>";
            html_text += "<div align=\"center\">";
            // The linkId passed here is the key CalculateAction uses to find this tab's record.
            html_text += " <button onclick=\"window.external.CalculateAction('" + linkId + "')\">";
            html_text += button_text + "</button></div>";

        }
        /// <summary>
        /// The flag starts false, so the first row gets class "odd", the second "even", and so on.
        /// </summary>
        void FillTableParameterValues(ref string html_text)
        {
            bool odd = false;
            foreach (object o in this.lista_var_NameValue)
            {
                VarNameVal varname = (VarNameVal)o;
                VarNameValToHTML(varname, ref html_text, odd);
                odd = !odd;
            }
        }

        /// <summary>
        /// Non-constant parameters become named controls "v_" + var_Name, which CalculateAction
        /// later finds by that name; constants are plain text.
        /// </summary>
        void VarNameValToHTML(VarNameVal varname, ref string html_text, bool even)
        {
            html_text += "<tr ";
            if (even)
                html_text += "class=\"even\">";
            else
                html_text += "class=\"odd\">";
            html_text += "<td>" + varname.var_Description + "</td>";
            if (!varname.var_Constant)
            {
                // valuelist is only created for non-constant parameters, so it is read only inside
                // this branch.
                if (varname.valuelist.Count > 0)
                {
                    html_text += "<td>";
                    html_text += "<select name=\"v_" + varname.var_Name + "\">";
                    for (int kk = 0; kk < varname.valuelist.Count; kk++)
                    {
                        html_text += "<option ";
                        // Exact double comparison: the option is preselected only when the stored
                        // value equals the list entry.
                        if (varname.value == varname.valuelist[kk])
                        {
                            html_text += "selected ";

                        }
                        // The space before the closing quote ends the value: CalculateAction cuts
                        // the text after "value=" at the first space. A value of 2.5 under a
                        // culture with ',' decimals gives value="2,5 ".
                        html_text += "value=\"" + varname.valuelist[kk].ToString() + " \">" + varname.namelist[kk] + " -" + varname.valuelist[kk].ToString() + "</option>\n";
                    }

                    html_text += "</select>" + varname.var_Unit;
                    html_text += "</td>";

                }
                else
                {
                    html_text += "<td>";
                    html_text += "<input type=\"text\" name=\"v_" + varname.var_Name + "\" value=\"";
                    html_text += varname.value.ToString() + "\" />";
                    // Shows the allowed range as text next to the box, e.g. "(0-100) mm".
                    html_text += "(" + varname.val_Min + "-" + varname.val_Max + ") " + varname.var_Unit;
                    html_text += "</td>";
                }

            }
            else
            {
                html_text += "<td>" + varname.value.ToString() + " " + varname.var_Unit + "</td>";
            }
            html_text += "</tr>";
        }
        /// <summary>
        /// Builds the full head with the stylesheet embedded as a resource, then the form from
        /// FillParameter, then calls FillAction, which appends formulas to the current
        /// lista_FormelVal.
        /// </summary>
        void GenerateParamTable(ref string linkId, bool GenerateNewList)
        {
            string Temp_Dir_called = "";
            MidaNo.Language.GetApplicationPaths("Temp", ref Temp_Dir_called);
            StreamReader myFile;
           
            System.Reflection.Assembly _assemblyResources = System.Reflection.Assembly.GetExecutingAssembly();
            Stream myStream = _assemblyResources.GetManifestResourceStream("AP2.Resources.Style_CSS.as.css");
            myFile = new StreamReader(myStream, System.Text.Encoding.UTF8);
           
            string ReadFile = myFile.ReadToEnd();
            myFile.Close();
            txt_HTML_HeadParameter = "<!DOCTYPE html PUBLIC \" -//W3C//DTD XHTML 1.0 Transitional//EN\" \"DTD/xhtml1-transitional.dtd\">" +
            "<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />" +
            "<style type = \"text/css\">" + ReadFile + " </style></head>" + "\t" +
            "<body>";
            String param_html = "";
            this.FillParameter(ref linkId, ref param_html, GenerateNewList);
            // The caller must still append "</body></html>".
            txt_HTML_HeadParameter = this.txt_HTML_HeadParameter + "<BODY BGCOLOR=\"#F5F5F5\">" + param_html;
            this.FillAction(ref linkId);
        }
        /// <summary>
        /// Called from page script with the button's linkId. It reads the inputs back into that
        /// tab's parameter list, evaluates the formulas, renders the result templates and redraws
        /// the page. Any failure ends in a message box.
        /// </summary>
        public void CalculateAction(string linkId)
        {
            try
            {
                TabPage tabPage = new TabPage();
                WBDocuments wbDocuments = new WBDocuments();
                foreach (WBDocuments wbd in this.lista_kalkulacji_html)
                {

                    if (wbd.linkId == linkId)
                    {
                        // No sub-tabs means FillTab took the single-row path.
                        if (calculationsSubPages.TabCount > 0)
                        {
                            tabPage = this.calculationsSubPages.TabPages[
                         calculationsSubPages.TabPages.IndexOfKey(wbd.linkId)];
                        }
                        else
                        {
                            tabPage = this.calculationsMainPage;
                        }
                        wbDocuments = wbd;
                        break;
                    }
                }


                // If no record matched, tabPage is the empty new page and this throws, which the
                // outer catch reports.
                WebBrowser wb = (WebBrowser)tabPage.Controls[0];


                // Same references as the record, so values written below are still there on the
                // next click.
                this.lista_var_NameValue = wbDocuments.lista_var_NameValue;
                this.lista_FormelVal = wbDocuments.lista_FormelVal;
                this.lista_FormelVal_Calculated = wbDocuments.lista_FormelVal_Calculated;

                string html_result = "";
                IFormatProvider ifp = GetNumberFormatInfo();

                for (int i = 0; i < this.lista_var_NameValue.Count; i++)
                {
                    try
                    {
                        VarNameVal varNameVal = (VarNameVal)this.lista_var_NameValue[i];
                        if (!varNameVal.var_Constant)
                        {
                            HtmlElement element = wb.Document.All["v_" + varNameVal.var_Name];
                            string outerHtml = element.OuterHtml;
                            string valueText = "";
                            // A select shows "selected" on its chosen option, so the value is
                            // taken after that word; a text box has only its own value attribute.
                            if (outerHtml.IndexOf("selected") > 0)
                            {
                                int selectedPos = outerHtml.IndexOf("selected");
                                string afterSelected = outerHtml.Substring(selectedPos);
                                int start = afterSelected.IndexOf("value=") + "value=".Length;
                                // From the text after "value=" up to the next space; the digit
                                // filter below removes the quotes.
                                valueText = afterSelected.Substring(start, afterSelected.IndexOf(" ", start) - start);
                            }
                            else
                            {
                                int start = outerHtml.IndexOf("value=") + "value=".Length;
                                valueText = outerHtml.Substring(start, outerHtml.IndexOf(" ", start) - start);
                            }

                            string numberText = "";
                            foreach (char c in valueText)
                            {
                                // Only digits, ',', '.' and the minus sign are kept, which drops
                                // the attribute quotes.
                                if (char.IsDigit(c) | c == ',' | c == '.' | c == '-')
                                {
                                    numberText += c;
                                }
                            }
                            numberText = numberText.Replace('.', ',');
                            // VarNameVal is a struct, so the changed copy must be written back
                            // into the list.
                            varNameVal.value = Convert.ToDouble(numberText, ifp);
                            this.lista_var_NameValue[i] = varNameVal;
                        }
                    }
                    catch (Exception err)
                    {
                        // A parameter that fails here keeps its previous value, and the loop goes
                        // on with the next one.
                        MessageBox.Show("1" + err.Message);
                    }
                }

                // Order matters: a formula sees results of formulas before it through oGetVal,
                // while later ones still hold 0 or their result from the previous click.
                for (int j = 0; j < this.lista_FormelVal.Count; j++)
                {
                    FormelVal formelVal = (FormelVal)this.lista_FormelVal[j];
                    formelVal.var_calculated = MakeCalculation(ref formelVal);
                    this.lista_FormelVal[j] = formelVal;
                }

                {
                    DataTable dtclacTemplate = new DataTable();
                    sq.Get_CalcsTemplate(ref linkId, ref dtclacTemplate);
                    foreach (DataRow row1 in dtclacTemplate.Rows)
                    {
                        DataTable dtclacTemplateSet = new DataTable();
                        String Template_Id = row1["objid"].ToString();
                        sq.Get_CalcsTemplateSet(ref Template_Id, ref dtclacTemplateSet);
                        html_result += CreateTableHTML(dtclacTemplateSet, Template_Id);
                    }
                    // Redraws the form without reloading from the database, so it shows the values
                    // just read.
                    GenerateParamTable(ref linkId, false);
                    wb.DocumentText = this.txt_HTML_HeadParameter + html_result + "</body></html>";
                }
            }

            catch (Exception err)
            {
                MessageBox.Show("Błąd!\n" + err.Message);
            }
        }
        /// <summary>
        /// Renders one table row from cells: null cells are skipped, and a cell text containing
        /// "InputField" becomes a text box.
        /// </summary>
        string ObjTblToStringHTML(object[] obj, bool even)
        {
            String str = "<tr ";
            if (even)
                str += "class=\"even\">";
            else
                str += "class=\"odd\">";
            foreach (var ob in obj)
            {
                if (ob != null)
                {
                    if (ob.ToString().IndexOf("InputField") >= 0)
                    {
                        str += "<td>";
                        str += "<input type=\"text\" name=\"v_10\" value=\"";
                        String value = ob.ToString();
                        // Drops as many leading characters as "InputField" has, so "InputField42"
                        // gives a box with value 42.
                        value = value.Substring("InputField".Length, value.Length - "InputField".Length);
                        str += value + "\" />";
                        str += "</td>";
                    }
                    else
                    {
                        str += "<td>" + ob.ToString() + "</td>";
                    }
                }
            }
            str += "</tr>";
            return str;
        }
        /// <summary>
        /// Builds one result block: a heading with #NAME tokens replaced, then either the
        /// description alone when the set has no rows, or a two-column table of name and value
        /// rows.
        /// </summary>
        string CreateTableHTML(DataTable tabelaTemplateRows, String Template_Id)
        {
            DataTable tabelaTemplateDesctiption = new DataTable();
            sq.Get_CalcsTableDescription(ref Template_Id, ref tabelaTemplateDesctiption);
            string t_Name = "";
            string t_Desc = "";
            foreach (DataRow row in tabelaTemplateDesctiption.Rows)
            {
                if (row["field"].ToString() == "name")
                {
                    t_Name = row["value"].ToString();
                }
                if (row["field"].ToString() == "desc")
                {
                    t_Desc = row["value"].ToString();
                }
            }
            if (t_Name.IndexOf("#") >= 0)
            {
                t_Name = RepleaceVar(t_Name);

            }
            string html_Str = "<h3><span>" + t_Name + "</span> </h3>";
            if (tabelaTemplateRows.Rows.Count == 0)
            {
                html_Str += "<div class=\"desc\">" + t_Desc + "</div>";
            }
            else
            {

                html_Str += "<table class=\"std\"><tbody>" + "<tr>"
                                      + "<th width=\"50%\">" + "Nazwa" + "</th>"
                                      + "<th>" + "Wartość" + "</th>" + "</tr>";
            }
            bool odd = false;
            foreach (DataRow row in tabelaTemplateRows.Rows)
            {
                DataTable tabelaTemplateSetDescription = new DataTable();
                String setID = row["objid"].ToString();
                sq.Get_CalcsTemplateSetDescription(ref setID, ref tabelaTemplateSetDescription);
                // obj[0] is the row's name and obj[1] its substituted value; a field the set lacks
                // stays null and is skipped when rendered.
                object[] obj = new object[2];
                foreach (DataRow srow in tabelaTemplateSetDescription.Rows)
                {

                    if (srow["field"].ToString() == "value")
                    {
                        string temp_var_Name = srow["value"].ToString();
                        if (temp_var_Name.IndexOf("#") >= 0)
                        {
                            temp_var_Name = RepleaceVar(temp_var_Name);
                        }
                        obj[1] = temp_var_Name;
                    }
                    if (srow["field"].ToString() == "name")
                        obj[0] = srow["value"].ToString();
                }
                html_Str += ObjTblToStringHTML(obj, odd);
                odd = !odd;
            }

            html_Str += "</tbody></table>";
            return html_Str;
        }
        /// <summary>
        /// Evaluates one formula as VBScript after substituting variables, and returns -1 when the
        /// script or the parsing of its result fails.
        /// </summary>
        double MakeCalculation(ref FormelVal fv)
        {
            try
            {
                IFormatProvider ifp = GetNumberFormatInfo();
                ScriptControl sc = new ScriptControlClass();
                sc.Language = "VBScript";

                // Substituted numbers use '.' decimals, which VBScript expects.
                String varCalcAsString = RepleaceVar(fv.formel);
                // 10^0 is 1, so roundit(n) is round(n + 0.1); for example roundit(2.3) evaluates
                // round(2.4), which is 2.
                string runScript = "Function roundit(number)  \r\n        roundit = round(number*" + "10^0" + "+0.1) /" + "10^0" + "\r\n    End Function ";
                sc.AddCode(runScript);
                // Plain case-sensitive text replace, so each "Round" anywhere in the formula is
                // rewritten.
                varCalcAsString = varCalcAsString.Replace("Round", "roundit");
                String resultText = Convert.ToString(sc.Eval(varCalcAsString));
                // The result text goes through the current culture; after mapping '.' to ',', only
                // digits, commas, signs and the exponent's E are kept, e.g. "1234.5" becomes
                // "1234,5".
                resultText = resultText.Replace('.', ',');


                string calc_inString = "";
                foreach (char c in resultText)
                {
                    if (char.IsNumber(c) | c == ',' | c == '-' | c == '+' | c == 'E')
                    {
                        calc_inString += c;
                    }
                }
                try
                {
                    return Convert.ToDouble(calc_inString, ifp);
                }
                catch
                {
                    return -1;
                }

            }
            catch
            {
                return -1;
            }
        }
        /// <summary>
        /// Replaces each #NAME token with its value from oGetVal, written with '.' decimals, and
        /// repeats until no token remains. Unknown names give 0, so each pass removes every token.
        /// </summary>
        String RepleaceVar(String formel)
        {


            // Only upper-case letters and digits follow '#', so "#A_B" matches only "#A".
            var rg = new System.Text.RegularExpressions.Regex("#[A-Z0-9]+");
            System.Text.RegularExpressions.MatchCollection matches = rg.Matches(formel);
            foreach (System.Text.RegularExpressions.Match m in matches)
            {
                // A value of 2.5 printed as "2,5" under a comma culture becomes "2.5".
                String variable = this.oGetVal(m.Value).ToString().Replace(",", ".");
                // Only the whole name is replaced, so #L leaves #L1 to its own match.
                formel = System.Text.RegularExpressions.Regex.Replace(formel, m.Value + "(?![A-Z0-9])", variable);
            }
            if (rg.IsMatch(formel))
            {
                formel = this.RepleaceVar(formel);
            }
            return formel;
        }
        /// <summary>
        /// Parameters are searched before formula results, so a parameter wins when both share a
        /// name; a name found in neither gives 0.0.
        /// </summary>
        double oGetVal(String val)
        {
            foreach (object o in this.lista_var_NameValue)
            {
                VarNameVal vvn = (VarNameVal)o;
                if ("#" + vvn.var_Name == val)
                {

                    return vvn.value;
                }

            }
            foreach (object o in this.lista_FormelVal)
            {
                FormelVal vvn = (FormelVal)o;
                if ("#" + vvn.var_Name == val)
                {

                    return vvn.var_calculated;
                }

            }
            return 0.0;
        }
    }
}
