/*
 * Translates the visible text of Windows Forms controls and tool-strip items between Polish and
 * another language, using text files of '#'-separated key and value lines.
 * Language_ZaladujKontrolki first gathers objects into the shared lista_c through Krok1,
 * Kontrolka, TypKontrolki and the menu helpers. It then loads the chosen language file and EN.csv
 * into four parallel lists and rewrites each collected object's Text through TextPodmiana and
 * GetStringTranslation. Language_ZaladujMenu does the same for a context menu's top-level items,
 * without the collection step. GenerateFile aligns a language file with PL.ini into result.ini and
 * writes "NotFound" for missing keys; GetStringTranslation treats that marker as a cue to fall
 * back to English.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using FlatTabControl;

namespace MidaNo
{
    /// <summary>
    /// Keeps the collected-object list between the gathering step and the translating step, so the
    /// collection methods must run on an instance whose lista_c has already been created.
    /// </summary>
    class Language
    {
        /// <summary>
        /// Objects whose text will be translated: controls, tool-strip items and tab pages, plus a
        /// "BRAKUJE " string with the type name for each unlisted control type. It starts null, so
        /// TypKontrolki and the menu helpers throw NullReferenceException unless it has been
        /// assigned first, as Language_ZaladujKontrolki does.
        /// </summary>
        public ArrayList lista_c;



        /// <summary>
        /// Parses two files into two pairs of parallel lists, where index i of a key list matches
        /// index i of its value list. The given language file fills lista_pl with keys and
        /// lista_another with values. EN.csv fills lista_enpl and lista_en. Each line is split on
        /// '#' with empty pieces dropped, so "key##value" parses like "key#value", and pieces after
        /// the second are ignored.
        /// </summary>
        public static void LoadFileToArrayLists(string languageFilePath,
            out ArrayList lista_pl,
            out ArrayList lista_another,
            out ArrayList lista_enpl,
            out ArrayList lista_en)
        {
            string path = Rejestr.ProgramInstallFolder;
            // The English file comes from a fixed place under the install folder, whatever
            // languageFilePath names, so it always supplies the fallback used by
            // GetStringTranslation.
            path += "\\AppData\\Language\\EN.csv";

            // Reading EN.csv first means that a missing English file fails the call even when the
            // language file exists.
            var targetReader = new StreamReader(path, Encoding.UTF8);
            string targetFileContents = targetReader.ReadToEnd(); targetReader.Close();

            var localizationReader = new StreamReader(languageFilePath, Encoding.UTF8);

            String localizationFileContents = localizationReader.ReadToEnd(); localizationReader.Close();
            var separator = new[] { "\r\n" };
            // Splitting only on CRLF means that blank lines are dropped. A file with bare LF
            // endings arrives as a single entry.
            string[] localizationArray = localizationFileContents.Split(separator, StringSplitOptions.RemoveEmptyEntries);
            string[] targetArray = targetFileContents.Split(separator, StringSplitOptions.RemoveEmptyEntries);

            separator = new[] { "#" };

            lista_pl = new ArrayList();
            lista_another = new ArrayList();
            lista_enpl = new ArrayList();
            lista_en = new ArrayList();
            
            foreach (string line in localizationArray)
            {
                // Lines starting with ';' are comment lines and add nothing to either list.
                if (!line.StartsWith(";"))
                {
                    // A line with nothing after its '#' leaves parts with a single element, so
                    // parts[1] throws IndexOutOfRangeException. Both callers catch it and show it
                    // in a message box.
                    string[] parts = line.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                    // Every single quote in the key is removed, not only enclosing ones.
                    parts[0] = parts[0].Replace("'", "");
                    // The trimmed value is wrapped in "@@@" markers so that the next line can
                    // strip a pair of enclosing quotes together with the markers. For example,
                    // 'Plik' becomes "@@@'Plik'@@@" and then "Plik".
                    parts[1] = "@@@" + parts[1].Trim() + "@@@";
                    parts[1] = parts[1].Replace("@@@'", "").Replace("'@@@", "");

                    // A value that still starts with the marker had no opening quote. For example,
                    // Plik stays "@@@Plik@@@" and every "@@@" in it is removed, including any
                    // inside the text itself.
                    if (parts[1].StartsWith("@@@"))
                    {
                        parts[1] = parts[1].Replace("@@@", "").Replace("@@@", "");
                    }

                    lista_pl.Add(parts[0]);
                    lista_another.Add(parts[1]);
                }
                // wczytywanie pliku teksotwego sparsowanego CSV
                
            }

            // EN.csv is parsed exactly like the language file. Duplicate keys are all kept, but
            // lookups use IndexOf, so the first occurrence wins.
            foreach (string line in targetArray)
            {
                if (!line.StartsWith(";"))
                {
                    string[] parts = line.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                    parts[0] = parts[0].Replace("'", "");
                    parts[1] = "@@@"+parts[1].Trim()+"@@@";
                    parts[1] = parts[1].Replace("@@@'", "").Replace("'@@@", "");

                    if (parts[1].StartsWith("@@@"))
                    {
                        parts[1] = parts[1].Replace("@@@", "").Replace("@@@", "");
                    }
                    
                    lista_enpl.Add(parts[0]);
                    lista_en.Add(parts[1]);
                }
                // wczytywanie pliku teksotwego sparsowanego CSV
                
            }
        }

        /// <summary>
        /// Only the menu's top-level items are translated; their drop-down children are not
        /// visited. When pol_another is true, the language file's keys are the source and its
        /// values the replacements. When it is false, the two lists are swapped so that text goes
        /// back. File errors occur before any text changes, and every exception is shown in a
        /// message box titled with the method name.
        /// </summary>
        public void Language_ZaladujMenu(string languageFilePath, ContextMenuStrip menu, bool pol_another)
        {
            try
            {
                ArrayList lista_pl;
                ArrayList lista_another;
                ArrayList lista_enpl;
                ArrayList lista_en;

                LoadFileToArrayLists(languageFilePath, out lista_pl, out lista_another, out lista_enpl, out lista_en);

                //wykonanie na panelu menu

                foreach (ToolStripItem mItem in menu.Items)
                {
                    if (pol_another)
                    {
                        mItem.Text = GetStringTranslation(mItem.Text, ref lista_pl, ref lista_another, ref lista_enpl, ref lista_en);
                    }
                    else
                    {
                        mItem.Text = GetStringTranslation(mItem.Text, ref lista_another, ref lista_pl, ref lista_enpl, ref lista_en);
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Language_ZaladujMenu");                
            }
        }
        /// <param name="pl_to_target">true PL>An lub false An>PL</param>
        public void Language_ZaladujKontrolki(string languageFilePath, Control.ControlCollection kolekcja, bool pl_to_target)
        {
            // Collection runs before the files are loaded, so a load failure leaves lista_c filled
            // but no text changed. lista_c is replaced on each call, so objects from an earlier
            // call do not carry over. pl_to_target picks the direction in the same way as
            // pol_another in Language_ZaladujMenu.
            try
            {
                lista_c = new ArrayList();
                Krok1(kolekcja);

                ArrayList lista_pl;
                ArrayList lista_another;
                ArrayList lista_enpl;
                ArrayList lista_en;

                LoadFileToArrayLists(languageFilePath, out lista_pl, out lista_another, out lista_enpl, out lista_en);

                // The "BRAKUJE" strings pass through here too. TextPodmiana has no case for their
                // type name, so they are left as they are.
                foreach (var obj in lista_c)
                {
                    TextPodmiana(obj, ref lista_pl, ref lista_another, pl_to_target, ref lista_enpl, ref lista_en);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Language_ZaladujKontrolki");
            }
        }
        private static void nu_DebugFileToLines(string path)
        {
            StreamReader srReader;
            string[] separator = new string[1];
            srReader = new StreamReader(path, Encoding.UTF8);

            separator[0] = "\",\"";
            string sLine = srReader.ReadLine();
            ArrayList lista = new ArrayList();
            while (sLine != null)
            {
                lista.Add(sLine);
                sLine = srReader.ReadLine();
            }
            srReader.Close();
        }

        /// <summary>
        /// The source text is first sought among the pl keys. If it is found, the paired value in
        /// another is returned, unless that value is the "NotFound" marker; then the enpl→en pair
        /// is tried, and failing that the source is returned unchanged. If the text is not a pl key
        /// and the program language is PL (in any case), it is looked up in reverse, from an
        /// English value back to its key. For any other language, enpl→en is used. Matching is
        /// exact and case-sensitive.
        /// </summary>
        public static string GetStringTranslation(String sourcestring, 
            ref ArrayList pl,
            ref ArrayList another,
            ref ArrayList enpl,
            ref ArrayList en)
        {
            // The language setting is read anew on every call, once for each translated text.
            Rejestr rej = new Rejestr();
            string language = rej.Program_Language;
            string newstring = sourcestring;

            if (pl.IndexOf(sourcestring)>=0)
            {
                string found_another = (string)another[pl.IndexOf(sourcestring)];
                // Example: with pl ["Plik"], another ["NotFound"], enpl ["Plik"] and en ["File"],
                // the text "Plik" is found, its value is the marker, and the result is "File".
                if (found_another == "NotFound")
                {
                    if (enpl.IndexOf(sourcestring) >= 0)
                        newstring = (string)en[enpl.IndexOf(sourcestring)];
                    else
                        newstring = sourcestring;
                }
                else
                {
                    newstring = found_another;
                }
            }
            else if (language.ToUpper() == "PL")
            {
                // With the same lists and language "pl", the text "File" is not a pl key but is
                // found at index 0 of en, so it comes back as "Plik". This undoes an earlier
                // English fallback.
                if (en.IndexOf(sourcestring) >= 0)
                    newstring = (string)enpl[en.IndexOf(sourcestring)];
                else
                {
                    newstring = sourcestring;
                }
            }
            else if (enpl.IndexOf(sourcestring) >= 0)
                newstring = (string)en[enpl.IndexOf(sourcestring)];
            else
                newstring = sourcestring;

            return newstring;
        }

        /// <summary>
        /// A plain pair lookup that returns the value for the first matching key, or the input
        /// unchanged. Unlike GetStringTranslation it gives "NotFound" no special meaning, so that
        /// marker text would be returned as it is.
        /// </summary>
        private string nu_GetStringTranslationNoFallback(String sourcestring, 
            ref ArrayList pl,
            ref ArrayList another)
        {
            if (pl.IndexOf(sourcestring) >= 0)
                return (string)another[pl.IndexOf(sourcestring)];
            else
                return sourcestring;

        }
        /// <summary>
        /// Sets Text only when the object's Name equals the given name. The type is matched by its
        /// exact runtime class name, so subclasses with other names fall to default and are left
        /// alone. Types listed with an empty break, such as MenuStrip, are recognized but never
        /// changed.
        /// </summary>
        public void nu_SetTextByName(object c, string Name, string NewText)
        {
            string ctype = c.GetType().Name; // typ kontrolki
            switch (ctype)
            {
                case "ToolStripContainer":
                    break;
                
                case "ToolStrip":
                    ToolStrip ts = (ToolStrip)c;
                    if (ts.Name == "OstatnioUzywane_ToolStrip")
                    { ts.Name = "OstatnioUzywane_ToolStrip"; }
                    if (ts.Name == Name)
                    {
                        ts.Text = NewText;
                    }
                    break;
                case "StatusStrip":
                    StatusStrip ss = (StatusStrip)c;
                    if (ss.Name == Name)
                    {
                        ss.Text = NewText;
                    }
                    break;
                case "ToolStripPanel":
                    ToolStripPanel tp = (ToolStripPanel)c;
                    if (tp.Name == Name)
                    {
                        tp.Text = NewText;
                    }
                    break;
                case "ToolStripItem":
                    break;

                case "ToolStripMenuItem":
                    ToolStripMenuItem tsmi = (ToolStripMenuItem)c;
                    if (tsmi.Name == Name)
                    {
                        tsmi.Text = NewText;
                    }
                    break;
                    
                case "MenuStrip":
                    break;
                    
                case "ToolStripComboBoxControl":
                    break;
                case "TabPage":
                    TabPage tb = (TabPage)c;
                    if (tb.Name == Name)
                    {
                        tb.Text = NewText;
                        // TabPage and ToolStripButton are also invalidated, so they repaint with
                        // the new text.
                        tb.Invalidate();
                    }
                    break;
                case "TabControl":
                    TabControl tc = (TabControl)c;
                    if (tc.Name == Name)
                    {
                        tc.Text = NewText;
                    }
                    break;
                case "ToolStripButton":
                    ToolStripButton tsb = (ToolStripButton)c;
                    if (tsb.Name == Name)
                    {
                        tsb.Text = NewText;
                        tsb.Invalidate();
                    }
                    break;
                case "ToolStripLabel":
                    ToolStripLabel tslab = (ToolStripLabel)c;
                    if (tslab.Name == Name)
                    {
                        tslab.Text = NewText;
                    }
                    break;
                case "Label":
                    Label lab = (Label)c;
                    if (lab.Name == Name)
                    {
                        lab.Text = NewText;
                    }
                    break;
                case "Button":
                    Button btn = (Button)c;
                    if (btn.Name == Name)
                    {
                        btn.Text = NewText;
                    }
                    break;
                case "GroupBox":
                    GroupBox gb = (GroupBox)c;
                    if (gb.Name == Name)
                    {
                        gb.Text = NewText;
                    }
                    break;
                case "ToolStripSeparator":
                    break;
                case "CheckBox":
                    CheckBox cb2 = (CheckBox)c;
                    if (cb2.Name == Name)
                    {
                        cb2.Text = NewText;
                    }
                    break;
                default:
                    {
                        break;
                    }
            }

        }
        /// <summary>
        /// Translates the Text of one collected object, chosen by its exact runtime type name. When
        /// pl_to_target is true, the text is sought among target_keys and replaced from
        /// target_translations; when it is false, those two lists swap roles. The English lists are
        /// passed in the same order either way. Collected objects with no case here, such as
        /// TextBox, ToolStripSplitButton, ToolStripDropDownButton or the "BRAKUJE" strings, keep
        /// their text.
        /// </summary>
        public void TextPodmiana(object c, 
            ref ArrayList target_keys, ref ArrayList target_translations,
            bool pl_to_target,
            ref ArrayList english_keys, ref ArrayList english_translations)
        {
            string ctype = c.GetType().Name; // typ kontrolki
            switch (ctype)
            {
                case "ToolStripContainer":
                    break;
                
                case "ToolStrip":
                    ToolStrip ts = (ToolStrip)c;
                    if (pl_to_target)
                    {ts.Text = GetStringTranslation(ts.Text, ref target_keys, ref target_translations, ref english_keys, ref english_translations);}
                    else
                    {ts.Text = GetStringTranslation(ts.Text, ref target_translations, ref target_keys, ref english_keys, ref english_translations);}
                    break;
                case "StatusStrip":
                    StatusStrip ss = (StatusStrip)c;
                    if (pl_to_target)
                    { ss.Text = GetStringTranslation(ss.Text, ref target_keys, ref target_translations, ref english_keys, ref english_translations); }
                    else
                    { ss.Text = GetStringTranslation(ss.Text, ref target_translations, ref target_keys, ref english_keys, ref english_translations); }
                    break;
                case "ToolStripPanel":
                    ToolStripPanel tp = (ToolStripPanel)c;
                    if (pl_to_target)
                    { tp.Text = GetStringTranslation(tp.Text, ref target_keys, ref target_translations, ref english_keys, ref english_translations); }
                    else
                    { tp.Text = GetStringTranslation(tp.Text, ref target_translations, ref target_keys, ref english_keys, ref english_translations); }
                    break;
                case "ToolStripItem":
                    break;

                case "ToolStripMenuItem":
                    ToolStripMenuItem tsmi = (ToolStripMenuItem)c;
                    if (pl_to_target)
                    { tsmi.Text = GetStringTranslation(tsmi.Text, ref target_keys, ref target_translations, ref english_keys, ref english_translations); }
                    else
                    { tsmi.Text = GetStringTranslation(tsmi.Text, ref target_translations, ref target_keys, ref english_keys, ref english_translations); }
                    break;
                case "MenuStrip":
                    break;

                case "ToolStripComboBoxControl":
                    break;

                case "TabPage":
                    TabPage tb = (TabPage)c;
                    if (pl_to_target)
                    { tb.Text = GetStringTranslation(tb.Text, ref target_keys, ref target_translations, ref english_keys, ref english_translations); }
                    else
                    { tb.Text = GetStringTranslation(tb.Text, ref target_translations, ref target_keys, ref english_keys, ref english_translations); }
                    break;
                case "TabControl":
                    TabControl tc = (TabControl)c;
                    if (pl_to_target)
                    { tc.Text = GetStringTranslation(tc.Text, ref target_keys, ref target_translations, ref english_keys, ref english_translations); }
                    else
                    { tc.Text = GetStringTranslation(tc.Text, ref target_translations, ref target_keys, ref english_keys, ref english_translations); }
                    break;
                case "ToolStripButton":
                    ToolStripButton tsb = (ToolStripButton)c;
                    if (pl_to_target)
                    { tsb.Text = GetStringTranslation(tsb.Text, ref target_keys, ref target_translations, ref english_keys, ref english_translations); }
                    else
                    { tsb.Text = GetStringTranslation(tsb.Text, ref target_translations, ref target_keys, ref english_keys, ref english_translations); }
                    break;
                case "ToolStripLabel":
                    ToolStripLabel tslab = (ToolStripLabel)c;
                    if (pl_to_target)
                    { tslab.Text = GetStringTranslation(tslab.Text, ref target_keys, ref target_translations, ref english_keys, ref english_translations); }
                    else
                    { tslab.Text = GetStringTranslation(tslab.Text, ref target_translations, ref target_keys, ref english_keys, ref english_translations); }
                    break;
                case "Label":
                    Label lab = (Label)c;
                    if (pl_to_target)
                    { lab.Text = GetStringTranslation(lab.Text, ref target_keys, ref target_translations, ref english_keys, ref english_translations); }
                    else
                    { lab.Text = GetStringTranslation(lab.Text, ref target_translations, ref target_keys, ref english_keys, ref english_translations); }
                    break;
                case "Button":
                    Button btn = (Button)c;
                    if (pl_to_target)
                    { btn.Text = GetStringTranslation(btn.Text, ref target_keys, ref target_translations, ref english_keys, ref english_translations); }
                    else
                    { btn.Text = GetStringTranslation(btn.Text, ref target_translations, ref target_keys, ref english_keys, ref english_translations); }
                    break;
                case "GroupBox":
                    GroupBox gb = (GroupBox)c;

                    if (pl_to_target)
                    { gb.Text = GetStringTranslation(gb.Text, ref target_keys, ref target_translations, ref english_keys, ref english_translations); }
                    else
                    { gb.Text = GetStringTranslation(gb.Text, ref target_translations, ref target_keys, ref english_keys, ref english_translations); }
                    break;
                case "ToolStripSeparator":
                    break;
                case "CheckBox":
                    CheckBox cb2 = (CheckBox)c;
                    if (pl_to_target)
                    { cb2.Text = GetStringTranslation(cb2.Text, ref target_keys, ref target_translations, ref english_keys, ref english_translations); }
                    else
                    { cb2.Text = GetStringTranslation(cb2.Text, ref target_translations, ref target_keys, ref english_keys, ref english_translations); }
                    break;
                case "RadioButton":
                    RadioButton rb2 = (RadioButton)c;
                    if (pl_to_target)
                    { rb2.Text = GetStringTranslation(rb2.Text, ref target_keys, ref target_translations, ref english_keys, ref english_translations); }
                    else
                    { rb2.Text = GetStringTranslation(rb2.Text, ref target_translations, ref target_keys, ref english_keys, ref english_translations); }
                    break;
                default:
                    {
                        break;
                    }
            }

        }
        /// <summary>
        /// Entry point of the collection step. Each top-level control is walked by Kontrolka and
        /// then registered again by TypKontrolki. The IndexOf checks stop listed types from being
        /// added twice. The default case has no such check, so an unlisted top-level type leaves
        /// two "BRAKUJE" entries.
        /// </summary>
        public void Krok1(Control.ControlCollection kolekcja)
        {
                foreach (Control wspolna in kolekcja)
                {
                    Control kontrolka = Kontrolka(wspolna);
                    TypKontrolki(kontrolka);
                }

        }

        /// <summary>
        /// Walks the tree depth first: each child is registered and, if it has children, walked in
        /// turn. The parent itself is registered last and returned. An exception while handling one
        /// child, such as a failed cast inside TypKontrolki, is swallowed so that the remaining
        /// children are still processed. A child with children is registered both before and after
        /// its subtree, which the duplicate checks absorb for listed types.
        /// </summary>
        public Control Kontrolka(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                try
                {
                    TypKontrolki(c);

                    if (c.HasChildren)
                    {
                        // jeśli zawiera następną kontrolkę
                        Kontrolka(c);
                    }
                }
                catch
                {
                }
            }
            TypKontrolki(parent);
            return parent;
        }

        /// <summary>
        /// Decides, by exact runtime type name, what enters lista_c; null is ignored. Button,
        /// Label, CheckBox, RadioButton, TextBox and TabPage are added whatever their text. Types
        /// with an empty break are not added themselves, but Kontrolka still walks their children.
        /// Tool strips, menus, tab controls, group boxes and tool-strip containers contribute their
        /// inner items instead of, or besides, themselves.
        /// </summary>
        public void TypKontrolki(Control c)
        {
            if (c != null)
            {
                string ctype = c.GetType().Name; // typ kontrolki
                switch (ctype)
                {

                    case "String":
                        break;
                    case "ToolStripContentPanel":
                        break;
                    case "Panel":
                        break;
                    case "SplitterPanel":
                        break;
                    case "TreeView":
                        break;
                    case "PictureBox":
                        break;
                    case "ToolStripTextBoxControl":
                        break;
                    case "LinkLabel":
                        break;
                    case "ListBox":
                        break;
                    case "MaskedTextBox":
                        break;
                    case "ComboBox":
                        break;
                    case "Button":
                        Button btn = (Button)c;
                        if (lista_c.IndexOf(btn) < 0) { lista_c.Add(btn); }
                        break;
                    // Besides the box itself, each direct child with non-empty text is added
                    // whatever its type, after its own subtree has been walked. For example, a
                    // ComboBox with text inside a group box lands in lista_c even though ComboBox
                    // is skipped elsewhere; TextPodmiana then ignores it.
                    case "GroupBox":
                        GroupBox gb = (GroupBox)c;

                        if (lista_c.IndexOf(gb) < 0) { lista_c.Add(gb); }

                        foreach (Control wspolna1 in gb.Controls)
                        {
                            if (wspolna1.HasChildren)
                            {
                                // jeśli zawiera następną kontrolkę
                                Control t = Kontrolka(wspolna1);
                                if (t.Text.Length > 0) { if (lista_c.IndexOf(t) < 0) { lista_c.Add(t); } }
                            }
                            else
                            {
                                if (wspolna1.Text.Length > 0) { if (lista_c.IndexOf(wspolna1) < 0) { lista_c.Add(wspolna1); } }
                            }
                        }
                        break;
                    case "Label":
                        Label lab = (Label)c;
                        if (lista_c.IndexOf(lab) < 0) { lista_c.Add(lab); }
                        break;
                    case "SplitContainer":
                        break;
                    // Children are handled as for a group box, but the container itself is never
                    // added.
                    case "ToolStripContainer":
                        foreach (Control wspolna1 in c.Controls)
                        {
                            if (wspolna1.HasChildren)
                            {
                                // jeśli zawiera następną kontrolkę
                                Control x = Kontrolka(wspolna1);
                                if (x.Text.Length > 0) { if (lista_c.IndexOf(x) < 0) { lista_c.Add(x); } }
                            }
                            else
                            {
                                if (wspolna1.Text.Length > 0) { if (lista_c.IndexOf(wspolna1) < 0) { lista_c.Add(wspolna1); } }
                            }
                        }
                        break;
                    case "ToolStrip":
                        ToolStrip ts = (ToolStrip)c;
                        if (ts.Name == "OstatnioUzywane_ToolStrip")
                        { ts.Name = "OstatnioUzywane_ToolStrip"; }
                        // Only items placed directly on the strip are collected, plus one level of
                        // drop-down items under a split button. Drop-downs of other item types are
                        // not walked.
                        for (int i = 0; i < ts.Items.Count; i++)
                        {
                            if (ts.Items[i].GetType().Name == "ToolStripSplitButton")
                            {
                                //rozdzielenie elementu
                                ToolStripSplitButton su = (ToolStripSplitButton)ts.Items[i];
                                if (su.Text.Length > 0) { if (lista_c.IndexOf(su) < 0) { lista_c.Add(su); } }
                                foreach (ToolStripItem tsi in su.DropDownItems)
                                {
                                    if (tsi.Text.Length > 0) { if (lista_c.IndexOf(tsi) < 0) { lista_c.Add(tsi); } }
                                }
                            }
                            else
                            {
                                ToolStripItem tsi = ts.Items[i];

                                if (tsi.Text.Length > 0) { if (lista_c.IndexOf(tsi) < 0) { lista_c.Add(tsi); } }

                            }

                        }
                        break;
                    case "StatusStrip":
                        StatusStrip ss = (StatusStrip)c;
                        // Only the status strip's own text is collected; its items are not.
                        if (ss.Text.Length > 0) { if (lista_c.IndexOf(ss) < 0) { lista_c.Add(ss); } }

                        break;
                    case "MenuStrip":
                        MenuStrip ms = (MenuStrip)c;
                        // Menu items are ToolStripItems, not Controls, so Kontrolka's walk over
                        // Controls cannot reach them and they are gathered separately.
                        Krok1_MenuItems(ms);
                        break;
                    case "ToolStripComboBoxControl":
                        ComboBox cb = (ComboBox)c;
                        foreach (Control mField in cb.Items)
                        {
                            if (lista_c.IndexOf(mField) < 0) { lista_c.Add(mField); }
                        }
                        break;
                    case "TabControl":
                        TabControl tc = (TabControl)c;
                        foreach (TabPage page in tc.TabPages)
                        {
                            if (lista_c.IndexOf(page) < 0) { lista_c.Add(page); }
                        }
                        break;
                    // This case matches the control type from the FlatTabControl library by its
                    // class name. Its pages are added, but the control itself is not.
                    case "FlatTabControl":
                        FlatTabControl.FlatTabControl tc2 = (FlatTabControl.FlatTabControl)c;
                        foreach (TabPage page in tc2.TabPages)
                        {
                            if (lista_c.IndexOf(page) < 0) { lista_c.Add(page); }
                        }
                        break;
                    case "ToolStripPanel":
                        break;
                    case "TabPage":
                        TabPage tb = (TabPage)c;
                        if (lista_c.IndexOf(tb) < 0) { lista_c.Add(tb); }
                        break;
                    case "CheckBox":
                        CheckBox cb3 = (CheckBox)c;
                        if (lista_c.IndexOf(cb3) < 0) { lista_c.Add(cb3); }
                        break;
                    case "TextBox":
                        TextBox tb1 = (TextBox)c;
                        if (lista_c.IndexOf(tb1) < 0) { lista_c.Add(tb1); }
                        break;
                    case "RadioButton":
                        RadioButton rb = (RadioButton)c;
                        if (lista_c.IndexOf(rb) < 0) { lista_c.Add(rb); }
                        break;
                    default:
                        {
                            // An unlisted type is recorded as a name string rather than as the
                            // control, with no duplicate check, and it is never translated.
                            lista_c.Add("BRAKUJE " + ctype);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// The foreach casts every top-level menu item to ToolStripMenuItem, so any other item type
        /// there throws InvalidCastException. Each drop-down item is first descended through DDItem
        /// and then added, so nested items precede their parent in lista_c. Items that are not
        /// ToolStripDropDownItem, such as separators, fail the cast silently and are still added.
        /// </summary>
        public void Krok1_MenuItems(MenuStrip ms)
        {
            foreach (ToolStripMenuItem ti in ms.Items)
            {
                if (lista_c.IndexOf(ti) < 0) { lista_c.Add(ti); }
                ToolStripItemCollection tic = ti.DropDownItems;
                foreach (ToolStripItem tsi in tic)
                {
                    try
                    {
                        ToolStripDropDownItem ds = (ToolStripDropDownItem)tsi; DDItem(ds);
                    }
                    catch { }

                    if (lista_c.IndexOf(tsi) < 0) { lista_c.Add(tsi); }
                }
            }
        }

        /// <summary>
        /// Adds every descendant of a drop-down item, each one before its own children. The
        /// swallowed cast failure simply marks items that cannot hold sub-items.
        /// </summary>
        public void DDItem(ToolStripDropDownItem parent)
        {
            foreach (ToolStripItem tsi in parent.DropDownItems)
            {
                if (lista_c.IndexOf(tsi) < 0) { lista_c.Add(tsi); }
                try
                {
                    ToolStripDropDownItem ds = (ToolStripDropDownItem)tsi; DDItem(ds);
                }
                catch { }
            }
        }
        /// <summary>
        /// Counts occurrences of s_char by repeated IndexOf, restarting one past each hit. For
        /// example, "key#a#b" has hits at 3 and 5, so the count is 2. The loop needs an index
        /// greater than 0, so a string whose first character is s_char counts 0, as in "#a#b".
        /// </summary>
        private int GetCharCount(string in_string, string s_char)
        {
            int last_ins = 0;
            int count = 0;

            while (in_string.IndexOf(s_char, last_ins) > 0)
            {
                // Stops the loop if the search goes back before last_ins, so it cannot spin
                // forever; a separator right at last_ins (as in "##") still counts.
                if (in_string.IndexOf(s_char, last_ins) < last_ins)
                {
                    break;
                }
                count++;
                last_ins = in_string.IndexOf(s_char, last_ins) + 1;
            }

            return count;

        }

        /// <summary>
        /// Builds a path under a fixed subfolder of the user's roaming application-data folder from
        /// a case-insensitive type code, then makes sure the containing folder exists. For example,
        /// "lang" gives the base plus @"AppData\Language\"; GetDirectoryName drops the trailing
        /// separator, and that folder is created together with any missing parents. An unknown code
        /// shows a message box and returns the base with one more backslash appended.
        /// </summary>
        public static void GetApplicationPaths(string typ, ref string path_return)
        {
            // The base ends with a backslash, so each suffix below is appended directly.
            string pathstring = @"\SYMEZA\Archispace Assistant\";
            path_return = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            path_return = path_return + pathstring;

            switch (typ.ToUpper())
            {
                case "EXE":
                    break;
                case "APP":
                    path_return = path_return + @"AppData\";
                    break;
                case "LANG":
                    path_return = path_return + @"AppData\Language\";
                    break;
                case "RUN":
                    path_return = path_return + @"Help\AA_HELP.hlp";
                    break;
                case "TEMP":
                    path_return = path_return + @"TEMP\";
                    break;
                default:
                    MessageBox.Show("NIE MA TAKIEGO FOLDERU:" + typ.ToUpper());
                    path_return = path_return + @"\";

                    break;
            }
            // For RUN (a file path) this is the help file's folder.
            DirectoryInfo path_info = new DirectoryInfo(Path.GetDirectoryName(path_return));
            if (!path_info.Exists)
            {
                // utworzenie struktury 
                System.IO.Directory.CreateDirectory(Path.GetDirectoryName(path_return));
            }
        }

       

        /// <summary>
        /// Writes result.ini with one line for each non-empty PL.ini line, in the same order. Each
        /// line is either the matching line copied whole from the current language's .csv, or
        /// "key#NotFound" when no line matches. Both inputs come from the install folder's
        /// AppData\Language, while the output goes to the LANG folder from GetApplicationPaths and
        /// is overwritten on each run. Any exception is reported in a message box.
        /// </summary>
        public void GenerateFile()
        {
            try
            {

           

            Rejestr rej = new Rejestr();
            string language = rej.Program_Language;

            string pathPL = Rejestr.ProgramInstallFolder;
            pathPL += @"\AppData\Language\";
            pathPL += "PL.ini";
            string pathL = Rejestr.ProgramInstallFolder;
            pathL += @"\AppData\Language\";
            pathL = pathL + language + ".csv";
            // A missing file only produces a message; the check below then skips generation
            // entirely.
            if (!File.Exists(pathPL)) MessageBox.Show("File not found: " + pathPL, "GenerateFile");
            if (!File.Exists(pathL)) MessageBox.Show("File not found: " + pathL, "GenerateFile");

            if (File.Exists(pathPL) && File.Exists(pathL))
            {
                // A StreamReader given no encoding reads UTF-8 unless a byte-order mark says
                // otherwise.
                StreamReader myFilePL = new StreamReader(pathPL);
                StreamReader myFileL = new StreamReader(pathL);
                string myFilePLString = myFilePL.ReadToEnd();
                string myFileLString = myFileL.ReadToEnd();
                myFileL.Close();
                myFilePL.Close();
                string[] separator = new string[1];
                separator[0] = "\r\n";
                string[] no_prev_trans = myFilePLString.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                string[] archi_file = myFileLString.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                // result is sized to the PL.ini lines, and result_counter advances once per line,
                // so the output keeps PL.ini's line count and order.
                string[] result = new string[no_prev_trans.Length];
                int result_counter = 0;
                foreach (var nptr in no_prev_trans)
                {
                    bool found = false;
                    // The key is the text before the first '#'. A PL.ini line without '#' makes
                    // IndexOf return -1, so Substring throws and the whole run ends in the catch
                    // below, with no file written.
                    string nprstring = nptr.Substring(0, nptr.IndexOf("#"));
                    foreach (var ar in archi_file)
                    {
                        // A line matches when it starts with the key and its '#' and has the same
                        // number of '#' characters as the PL.ini line. The first matching line wins.
                        if (ar.IndexOf(nprstring + "#") == 0 && (GetCharCount(ar, "#") == GetCharCount(nptr, "#")))
                        {
                            result[result_counter] = ar;
                            found = true;
                            break;
                        }

                    }
                    if (!found)
                    {
                        // This marker is what GetStringTranslation recognizes as the cue to fall
                        // back to EN.csv.
                        result[result_counter] = nprstring+"#NotFound";
                    }
                    result_counter++;

                }

                //działa na Edycja pliku PL.ini do podmianki --%APPDATA%\Language\result.ini
                string path_new_file = "";
                GetApplicationPaths("LANG", ref path_new_file);
                path_new_file += "result.ini";
                // With append set to false, any earlier result.ini is replaced rather than
                // extended.
                StreamWriter sw = new StreamWriter(path_new_file, false, Encoding.UTF8);

                foreach (var r in result)
                {
                    sw.WriteLine(r);
                }
                sw.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "GenerateFile");
            }

            return;
        }
    }
}
