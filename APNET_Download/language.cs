/*
 * Translates the text of Windows Forms windows and context menus between Polish and one other
 * language, using translation files whose lines pair a source text and its translation around a
 * '#'. GetApplicationPaths builds per-user folders under ApplicationData and creates them when
 * missing. For a window, Language_ZaladujKontrolki first fills the shared lista_c list by walking
 * the control tree through Krok1, Kontrolka, TypKontrolki, Krok1_MenuItems and DDItem, then passes
 * every collected object to TextPodmiana, which swaps its Text through GetStringTranslation. The
 * pol_another flag picks the direction: true maps the first column to the second, and false maps
 * the second back to the first. GenerateFile aligns a second-language file with PL.ini and writes
 * the result to result.ini.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace APNET_Download
{
    class Language
    {
        /// <summary>
        /// Objects gathered by the last control walk: controls, tool strip items, and "BRAKUJE"
        /// marker strings for unhandled types. Language_ZaladujKontrolki recreates it before each
        /// walk, and TypKontrolki and its helpers need it to be non-null.
        /// </summary>
        public System.Collections.ArrayList lista_c;

        /// <summary>
        /// Metoda pobiera pełny adres ścieżki ( folderu), do wybranego typu.
        /// </summary>
        /// <param name="typ">Typ ścieżki</param>
        /// <param name="path_return">Adres ścieżki</param>
        public static void GetApplicationPaths(string typ, ref string path_return)
        {
            //Pierwsza część ścieżki.

            //Archispace Assistant:
            string Path_AA = @"\SYMEZA\Archispace Assistant\";

            //Folder do którego zmierzam.
            path_return = System.Environment.GetFolderPath(
                System.Environment.SpecialFolder.ApplicationData);

            //Zbuduj pierwszą część ścieżki.
            path_return = path_return + Path_AA;

            // ToUpper makes the folder type case-insensitive, so "lang" and "LANG" both give
            // <ApplicationData>\…\AppData\Language\ with a trailing backslash.
            switch (typ.ToUpper())
            {
                //Zasoby aplikacji.
                case ("APP"):
                    path_return = path_return + "AppData\\";
                    break;
                case ("LANG"):
                    path_return = path_return + "AppData\\Language\\";
                    break;
                case ("RUN"):
                    // Unlike the other cases this yields a file path, so the existence check below
                    // takes the help file's folder.
                    path_return = path_return + @"Help\AA_HELP.hlp";
                    break;
                case ("TEMP"):
                    path_return = path_return + "TEMP\\";
                    break;
                // An unknown type still returns a path under the program's ApplicationData folder
                // after the warning box, so callers carry on with it.
                default:
                    MessageBox.Show("NIE MA TAKIEGO FOLDERU:" + typ.ToUpper());
                    path_return = path_return + "\\";
                    break;
            }

            //Sprawdzam czy folder istnieje.
            DirectoryInfo dI = new DirectoryInfo(Path.GetDirectoryName(path_return));
            // Path.GetDirectoryName drops the last segment, which is empty for a path ending in a
            // backslash, so the folder itself is checked; Directory.CreateDirectory also creates
            // any missing parent folders.
            if (!dI.Exists)
            {
                //Stworzenie folderu.
                Directory.CreateDirectory(Path.GetDirectoryName(path_return));
            }
        }

        /// <summary>
        /// Metoda pobirające leasty z pliki tłumaczeń, nosi on nazwę PL.ini  dla j.polskiego i XX.ini ( gdzie XX to np. j.angielskiego) 
        /// Metoda odczytuje całą zawartość pliku i dzieli go w ArrayList'ę.
        /// </summary>
        /// <param name="path"></param>
        /// <param name="menu"></param>
        /// <param name="pol_another"></param>
        public void Language_ZaladujMenu(
            string path,
            ContextMenuStrip menu,
            bool pol_another)
        {
            // Any failure, from a missing file to a line without '#', leaves the menu partly
            // translated or untouched, and is shown in a message box.
            try
            {
                // The first line is read and discarded as a header; the rest must use CRLF line
                // breaks, since only "\r\n" separates entries, and blank lines are dropped.
                StreamReader reader = new StreamReader(path, Encoding.UTF8);
                reader.ReadLine();
                string tekst = reader.ReadToEnd();
                reader.Close();


                string[] podzial_co = { "\r\n" };
                string[] podzial_jak = tekst.Split(podzial_co, StringSplitOptions.RemoveEmptyEntries);

                // The same one-element array is reused as the '#' separator for every entry.
                podzial_co[0] = "#";
                ArrayList lista1 = new ArrayList();
                ArrayList lista2 = new ArrayList();

                foreach (string s in podzial_jak)
                {
                    // For the line 'Plik'#'File' the split gives 'Plik' and 'File', and removing
                    // the apostrophes stores Plik in lista1 and File in lista2 at the same index.
                    // Text after a second '#' is ignored.
                    string[] split = s.Split(podzial_co, StringSplitOptions.RemoveEmptyEntries);
                    split[0] = split[0].Replace("'", "");
                    // A line with no text after '#' has only one element and throws here, which
                    // ends the whole load in the catch below.
                    split[1] = split[1].Replace("'", "");
                    lista1.Add(split[0]);
                    lista2.Add(split[1]);
                }
                // Only the menu's top-level items are visited; items inside their drop-downs keep
                // their text.
                foreach (ToolStripItem t in menu.Items)
                {
                    int zw = 0;
                    if (pol_another)
                    {
                        // IndexOf finds the first equal entry, so with duplicate source texts the
                        // earliest line wins, and a miss leaves the item untouched. With the entry
                        // above, pol_another true turns Plik into File, and false turns File back
                        // into Plik.
                        zw = lista1.IndexOf(t.Text);
                    }
                    else
                    {
                        zw = lista2.IndexOf(t.Text);
                    }
                    if (zw >= 0)
                    {
                        if (pol_another)
                        {
                            t.Text = (string)lista2[zw];
                        }
                        else
                        {
                            t.Text = (string)lista1[zw];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Language_ZaladujMenu");
            }
        }


        /// <summary>
        /// Metoda ładuje etykiety ( teksty ) z plików językowych Nazwa.ini
        /// </summary>
        /// <param name="path">Wskazuje adres pliku z tłumaczeniami</param>
        /// <param name="kolekcja">Kolekcja kontrolaek na oknie ( this.crontol ), danego okna.</param>
        /// <param name="pol_another"></param>
        public void Language_ZaladujKontrolki(
            string path,
            System.Windows.Forms.Control.ControlCollection kolekcja,
            bool pol_another)
        {
            // Errors are shown in a message box; a bad translation file leaves the window in
            // whatever state it reached.
            try
            {
                StreamReader reader = new StreamReader(path, Encoding.UTF8);





                // Czytaj i zapisz wszystkie linie
                //-------------------------------
                string line;

                ArrayList lista = new ArrayList();



                line = reader.ReadLine();

                while (line != null)
                {
                    lista.Add(line);

                    line = reader.ReadLine();

                }
                reader.Close();

                //Utworzenie listy kontrolek.
                lista_c = new ArrayList();

                //Właściwe wczytanie języków.
                //-------------------------
                Krok1(kolekcja);
                //-------------------------

                reader = new StreamReader(path, Encoding.UTF8);
                // The file is opened again and parsed the same way as in Language_ZaladujMenu: the
                // header line is skipped, lines are split at CRLF, and each line is split at '#'
                // into the two parallel lists.
                reader.ReadLine();
                string tekst = reader.ReadToEnd();
                reader.Close();       // Zamykaj strumień zawsze kiedy skończysz.


                string[] podzial_co = { "\r\n" };
                string[] podzial_jak = tekst.Split(podzial_co, StringSplitOptions.RemoveEmptyEntries);

                podzial_co[0] = "#";
                ArrayList lista1 = new ArrayList();
                ArrayList lista2 = new ArrayList();

                foreach (string s in podzial_jak)
                {
                    string[] split = s.Split(podzial_co, StringSplitOptions.RemoveEmptyEntries);
                    split[0] = split[0].Replace("'", "");
                    split[1] = split[1].Replace("'", "");
                    lista1.Add(split[0]);
                    lista2.Add(split[1]);
                }
                // Each collected object is translated in place; marker strings and types without a
                // case in TextPodmiana pass through unchanged.
                foreach (Object c in lista_c)
                {
                    TextPodmiana(c, ref lista1, ref lista2, pol_another);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Language_ZaladujKontrolki");
            }
        }

        /// <summary>
        /// Looks the text up in pl and returns the entry at the same index in another, or the text
        /// itself when it is absent. Callers swap the two lists to reverse the direction: with pl =
        /// [Plik] and another = [File], Plik becomes File and Zapis stays Zapis. The lists must be
        /// the same length, which the loaders keep by always adding to both together.
        /// </summary>
        private string GetStringTranslation(
            string sourcestring,
            ref ArrayList pl,
            ref ArrayList another)
        {
            if (pl.IndexOf(sourcestring) >= 0)
            {
                return (string)another[pl.IndexOf(sourcestring)];
            }
            return sourcestring;
        }

        /// <summary>
        /// Metoda tłumająca.
        /// </summary>
        /// <param name="c"></param>
        /// <param name="Name"></param>
        /// <param name="NewText"></param>
        public void SetControlTextByName(Object c, string Name, string NewText)
        {
            // Sets NewText on c only when its Name equals Name. Because the match is on the exact
            // runtime type name, a class derived from, say, Button matches no case and is left as
            // it is; listed types with an empty case are ignored too.
            string n = c.GetType().Name;

            switch (n)
            {
                case "ToolStripContainer":
                    break;
                case "ToolStrip":
                    ToolStrip tp = (ToolStrip)c;
                    if (tp.Name == "OstatnioUzywane_ToolStrip")
                    {
                        tp.Name = "OstatnioUzywane_ToolStrip";
                    }
                    if (tp.Name == Name)
                    {
                        tp.Text = NewText;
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
                    ToolStripPanel tosp = (ToolStripPanel)c;
                    if (tosp.Name == Name)
                    {
                        tosp.Text = NewText;
                    }
                    break;
                case "ToolStripItem":
                    break;
                case "ToolStripMenuItem":
                    ToolStripMenuItem tx = (ToolStripMenuItem)c;
                    if (tx.Name == Name)
                    {
                        tx.Text = NewText;
                    }
                    break;
                case "MenuStrip":
                    break;
                case "ToolStripComboBoxControl":
                    break;
                case "TabPage":
                    TabPage tp1 = (TabPage)c;
                    if (tp1.Name == Name)
                    {
                        tp1.Text = NewText;
                        //Invalidacja - korekta wyświetlania
                        tp1.Invalidate();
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
                    ToolStripButton tstb = (ToolStripButton)c;
                    if (tstb.Name == Name)
                    {
                        tstb.Text = NewText;
                        //Invalidacja jako poprawa wyświetlania.
                        tstb.Invalidate();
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
                    Button but = (Button)c;
                    if (but.Name == Name)
                    {
                        but.Text = NewText;
                    }
                    break;
                case "GroupBox":
                    GroupBox gb = (GroupBox)c;
                    if (gb.Name == Name)
                    {
                        gb.Text = NewText;
                    }
                    break;
                case "ToolStripSeparator": //ToolStripSeparator
                    break;
                case "CheckBox":
                    CheckBox chb = (CheckBox)c;
                    if (chb.Name == Name)
                    {
                        chb.Text = NewText;
                    }
                    break;
            }
        }

        /// <summary>
        /// Metoda tłumająca.
        /// </summary>
        /// <param name="c"></param>
        /// <param name="lista_pl"></param>
        /// <param name="lista_another"></param>
        /// <param name="pol_another"></param>
        public void TextPodmiana(
            Object c,
            ref ArrayList lista_pl,
            ref ArrayList lista_another,
            bool pol_another)
        {
            // Dispatches on the exact runtime type name like SetControlTextByName, but translates
            // the current Text instead of matching a name. pol_another true uses lista_pl as the
            // lookup list, and false uses lista_another. Type names with no case here, TextBox
            // among them, are left unchanged.
            string n = c.GetType().Name;

            switch (n)
            {
                case "ToolStripContainer":
                    break;
                case "ToolStrip":
                    ToolStrip tp = (ToolStrip)c;
                    if (pol_another)
                    {
                        tp.Text = GetStringTranslation(tp.Text, ref lista_pl, ref lista_another);
                    }
                    else
                    {
                        tp.Text = GetStringTranslation(tp.Text, ref lista_another, ref lista_pl);
                    }
                    break;
                case "StatusStrip":
                    StatusStrip ss = (StatusStrip)c;
                    if (pol_another)
                    {
                        ss.Text = GetStringTranslation(ss.Text, ref lista_pl, ref lista_another);
                    }
                    else
                    {
                        ss.Text = GetStringTranslation(ss.Text, ref lista_another, ref lista_pl);
                    }
                    break;
                case "ToolStripPanel":
                    ToolStripPanel tosp = (ToolStripPanel)c;
                    if (pol_another)
                    {
                        tosp.Text = GetStringTranslation(tosp.Text, ref lista_pl, ref lista_another);
                    }
                    else
                    {
                        tosp.Text = GetStringTranslation(tosp.Text, ref lista_another, ref lista_pl);
                    }
                    break;
                case "ToolStripItem":
                    break;
                case "ToolStripMenuItem":
                    ToolStripMenuItem tx = (ToolStripMenuItem)c;
                    if (pol_another)
                    {
                        tx.Text = GetStringTranslation(tx.Text, ref lista_pl, ref lista_another);
                    }
                    else
                    {
                        tx.Text = GetStringTranslation(tx.Text, ref lista_another, ref lista_pl);
                    }
                    break;
                case "MenuStrip":
                    break;

                case "ToolStripComboBoxControl":
                    break;

                case "TabPage":
                    TabPage tp1 = (TabPage)c;
                    if (pol_another)                            
                    {                           
                        tp1.Text = GetStringTranslation(tp1.Text, ref lista_pl, ref lista_another);                            
                    }                            
                    else                            
                    {                            
                        tp1.Text = GetStringTranslation(tp1.Text, ref lista_another, ref lista_pl);                            
                    }
                    break;
                case "TabControl":
                    TabControl tc = (TabControl)c;
                    if (pol_another)                            
                    {                           
                        tc.Text = GetStringTranslation(tc.Text, ref lista_pl, ref lista_another);                            
                    }                            
                    else                            
                    {                            
                        tc.Text = GetStringTranslation(tc.Text, ref lista_another, ref lista_pl);                            
                    }
                    break;
                case "ToolStripButton":
                    ToolStripButton tstb = (ToolStripButton)c;
                    if (pol_another)
                    {
                        tstb.Text = GetStringTranslation(tstb.Text, ref lista_pl, ref lista_another);
                    }
                    else
                    {
                        tstb.Text = GetStringTranslation(tstb.Text, ref lista_another, ref lista_pl);
                    }
                    break;
                case "ToolStripLabel":
                    ToolStripLabel tslab = (ToolStripLabel)c;
                    if (pol_another)
                    {
                        tslab.Text = GetStringTranslation(tslab.Text, ref lista_pl, ref lista_another);
                    }
                    else
                    {
                        tslab.Text = GetStringTranslation(tslab.Text, ref lista_another, ref lista_pl);
                    }
                    break;
                case "Label":
                    Label lab = (Label)c;
                    if (pol_another)
                    {
                        lab.Text = GetStringTranslation(lab.Text, ref lista_pl, ref lista_another);
                    }
                    else
                    {
                        lab.Text = GetStringTranslation(lab.Text, ref lista_another, ref lista_pl);
                    }
                    break;
                case "Button":
                    Button but = (Button)c;
                    if (pol_another)
                    {
                        but.Text = GetStringTranslation(but.Text, ref lista_pl, ref lista_another);
                    }
                    else
                    {
                        but.Text = GetStringTranslation(but.Text, ref lista_another, ref lista_pl);
                    }
                    break;
                case "GroupBox":
                    GroupBox gb = (GroupBox)c;
                    if (pol_another)
                    {
                        gb.Text = GetStringTranslation(gb.Text, ref lista_pl, ref lista_another);
                    }
                    else
                    {
                        gb.Text = GetStringTranslation(gb.Text, ref lista_another, ref lista_pl);
                    }
                    break;
                case "ToolStripSeparator": //ToolStripSeparator
                    break;
                case "CheckBox":
                    CheckBox chb = (CheckBox)c;
                    if (pol_another)
                    {
                        chb.Text = GetStringTranslation(chb.Text, ref lista_pl, ref lista_another);
                    }
                    else
                    {
                        chb.Text = GetStringTranslation(chb.Text, ref lista_another, ref lista_pl);
                    }
                    break;
            }
        }

        /// <summary>
        /// Ta metoda przepisuje wszystkie kontrolki do listy lista_c
        /// </summary>
        /// <param name="kolekcja"></param>
        public void Krok1(System.Windows.Forms.Control.ControlCollection kolekcja)
        {
            // Kontrolka walks each top-level control's whole subtree and returns the control
            // itself, which is then classified again. The IndexOf checks in TypKontrolki keep
            // controls from being listed twice, though marker strings for unhandled types can
            // repeat.
            foreach (Control c in kolekcja)
            {
                Control cs = Kontrolka(c);
                //Tu następuje rozpoznawanie typów kontrolek na formie.
                TypKontrolki(cs);
            }
        }

        public Control Kontrolka(Control parent)
        {
            // Depth-first: each child is classified and then descended into when it has children,
            // and the parent is classified last.
            foreach (Control c in parent.Controls)
            {


                // A failure while handling one child is swallowed, so the walk carries on with the
                // next sibling, but the rest of that child's subtree is skipped.
                try
                {
                    TypKontrolki(c);
                    if (c.HasChildren)
                    {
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

        public void TypKontrolki(Control c)
        {
            if (c != null)
            {

                // Classification is by exact runtime type name. Container types such as Panel and
                // SplitContainer add nothing themselves, because Kontrolka already descends into
                // their children; tool strips and menus hold items that are not in Controls, so
                // those are walked here.
                string n = c.GetType().Name;
                switch (n)
                {
                    case "String":
                        break;
                    case "Button":

                        Button bt = (Button)c;
                        if (lista_c.IndexOf(bt) < 0)
                        {
                            //Wpisanie do listy.
                            lista_c.Add(bt);
                        }

                        break;
                    case "GroupBox":
                        // A GroupBox is listed itself, and its direct children are added when they
                        // have text; children with their own children are first walked through
                        // Kontrolka, which returns that same child.
                        GroupBox gb = (GroupBox)c;
                        if (lista_c.IndexOf(gb) < 0)
                        {
                            //Wpisanie do listy.
                            lista_c.Add(gb);
                        }

                        //Gdy posiada dzieci w GroupBox.
                        foreach (Control child in c.Controls)
                        {
                            if (child.HasChildren)
                            {
                                //Tra znajduje się nasza rekurencja.
                                Control ct = Kontrolka(child);
                                if (ct.Text.Length > 0)
                                {
                                    if (lista_c.IndexOf(ct) < 0)
                                    {
                                        lista_c.Add(ct);
                                    }
                                }
                            }
                            else
                            {
                                if (child.Text.Length > 0)
                                {
                                    if (lista_c.IndexOf(child) < 0)
                                    {
                                        lista_c.Add(child);
                                    }
                                }
                            }
                        }
                        break;
                    //------------------------
                    //Kontenery wnętrz oknowych
                    //------------------------
                    case "ToolStripContentPanel":
                        break;
                    case "Panel":
                        break;
                    case "SplitContainer":
                        break;
                    case "SplitterPanel":
                        break;
                    case "TreeView":
                        break;

                    //------------------------
                    case "ToolStripContainer":
                        // Same child handling as for a GroupBox, except the container itself is
                        // not listed.
                        foreach (Control child in c.Controls)
                        {
                            if (child.HasChildren)
                            {
                                //Trafia znajĄ się nasza rekurencja.
                                Control ct = Kontrolka(child);
                                if (ct.Text.Length > 0)
                                {
                                    if (lista_c.IndexOf(ct) < 0)
                                    {
                                        lista_c.Add(ct);
                                    }
                                }
                            }
                            else
                            {
                                if (child.Text.Length > 0)
                                {
                                    if (lista_c.IndexOf(child) < 0)
                                    {
                                        lista_c.Add(child);
                                    }
                                }
                            }
                        }

                        break;
                    case "ToolStrip":
                        ToolStrip tosp = (ToolStrip)c;
                        if (tosp.Name == "OstatnioUzywane_ToolStrip")
                        {
                            tosp.Name = "OstatnioUzywane_ToolStrip";
                        }
                        // Items are reached by index. A split button contributes itself and its
                        // drop-down items one level deep, and any other item is added only when
                        // its text is non-empty.
                        for (int i = 0; i < tosp.Items.Count; i++)
                        {
                            if (tosp.Items[i].GetType().Name == "ToolStripSplitButton")
                            {
                                //Konwercja umieszczenie narzędzia.
                                ToolStripSplitButton su = (ToolStripSplitButton)tosp.Items[i];
                                if (su.Text.Length > 0)
                                {
                                    if (lista_c.IndexOf(su) < 0)
                                    {
                                        lista_c.Add(su);
                                    }
                                }

                                foreach (ToolStripItem x in su.DropDownItems)
                                {
                                    if (x.Text.Length > 0)
                                    {
                                        if (lista_c.IndexOf(x) < 0)
                                        {
                                            lista_c.Add(x);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                ToolStripItem ctf = tosp.Items[i];
                                if (ctf.Text.Length > 0)
                                {
                                    if (lista_c.IndexOf(ctf) < 0)
                                    {
                                        lista_c.Add(ctf);
                                    }
                                }
                            }
                        }


                        break;
                    case "StatusStrip":
                        // A StatusStrip is listed only when its own Text is non-empty; its items
                        // are not visited.
                        StatusStrip ssc = (StatusStrip)c;
                        if (ssc.Text.Length > 0)
                        {
                            if (lista_c.IndexOf(ssc) < 0)
                            {
                                lista_c.Add(ssc);
                            }
                        }
                        break;
                    case "MenuStrip":
                        MenuStrip msc = (MenuStrip)c;

                        // Menu items are not controls, so Krok1_MenuItems walks them separately.
                        Krok1_MenuItems(msc);

                        break;
                    case "ToolStripComboBoxControl":
                        ComboBox ctsc = (ComboBox)c;
                        foreach (Control x in ctsc.Items)
                        {
                            if (lista_c.IndexOf(x) < 0)
                            {
                                lista_c.Add(x);
                            }
                        }


                        break;
                    case "TabControl":
                        TabControl tc = (TabControl)c;
                        // Pages are added directly; their contents are reached when Kontrolka
                        // descends into the TabControl.
                        foreach (TabPage x in tc.TabPages)
                        {
                            if (lista_c.IndexOf(x) < 0)
                            {
                                lista_c.Add(x);
                            }
                        }
                        break;
                    case "ToolStripPanel":
                        break;
                    case "TabPage":
                        TabPage tp = (TabPage)c;
                        if (lista_c.IndexOf(tp) < 0)
                        {
                            lista_c.Add(tp);
                        }
                        break;
                    case "CheckBox":
                        CheckBox chkb = (CheckBox)c;
                        if (lista_c.IndexOf(chkb) < 0)
                        {
                            lista_c.Add(chkb);
                        }
                        break;
                    case "TextBox":
                        TextBox txb = (TextBox)c;
                        if (lista_c.IndexOf(txb) < 0)
                        {
                            lista_c.Add(txb);
                        }
                        break; 
                    case "LinkLabel":
                        break;
                    case "Label":
                        Label lb = (Label)c;
                        if (lista_c.IndexOf(lb) < 0)
                        {
                            lista_c.Add(lb);
                        }
                        break;
                    case "ListBox":
                        break;
                    case "MaskedTextBox":
                        break;
                    case "ComboBox":
                        break;
                    case "PictureBox":
                        break;
                    case "ToolStripTextBoxControl":
                        break;
                    default:
                        // Any unhandled type adds a "BRAKUJE" string naming it, with no duplicate
                        // check; TextPodmiana ignores these strings.
                        lista_c.Add("BRAKUJE " + n);
                        break;
                }
            }

        }

        /// <summary>
        /// Menu strip.
        /// </summary>
        /// <param name="ms"></param>
        public void Krok1_MenuItems(MenuStrip ms)
        {
            // Each top-level item is listed, then each of its drop-down items is added after its
            // own subtree. The cast to ToolStripDropDownItem fails for items such as separators;
            // that failure is caught, so the item is still listed but not descended into.
            foreach (ToolStripMenuItem Child in ms.Items)
            {
                if (lista_c.IndexOf(Child) < 0)
                {
                    lista_c.Add(Child);
                }

                ToolStripItemCollection tsicEachItem = Child.DropDownItems;
                //Wejście w sub dropdownitems.
                //-----------------------------------------
                foreach (ToolStripItem item in tsicEachItem)
                {
                    try
                    {
                        ToolStripDropDownItem ds = (ToolStripDropDownItem)item;
                        DDItem(ds);
                    }
                    catch
                    {
                    }
                    if (lista_c.IndexOf(item) < 0)
                    {
                        lista_c.Add(item);
                    }
                }
            }
        }

        public void DDItem(ToolStripDropDownItem parent)
        {
            // Adds each item before recursing into it, so nesting of any depth is covered; items
            // that are not drop-down items end the recursion through the caught cast failure.
            foreach (ToolStripItem tsi in parent.DropDownItems)
            {
                if (lista_c.IndexOf(tsi) < 0)
                {
                    lista_c.Add(tsi);
                }
                try
                {
                    ToolStripDropDownItem ds = (ToolStripDropDownItem)tsi;
                    DDItem(ds);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Counts occurrences by moving the search start just past each match; "a#b#c" with "#"
        /// finds index 1, then 3, and returns 2, stopping once IndexOf returns -1.
        /// </summary>
        private int GetCharCount(string in_string, string s_char)
        {
            int lp = 0;
            int lw = 0;
            while (in_string.IndexOf(s_char, lp) > 0)
            {
                if (in_string.IndexOf(s_char, lp) >= lp)
                {
                    lp = in_string.IndexOf(s_char, lp) + 1;
                    lw++;
                }
                else
                {
                    break;
                }
            }
            return lw;
        }

        /// <summary>
        /// Metoda tworzy wzorzec pliku językowego na podstawie języka angielskiego
        /// </summary>
        public void GenerateFile()
        {
            // Any exception ends the run silently; this includes a PL.ini line without '#', which
            // makes Substring fail.
            try
            {
                //To jest lista tekstów które koniecznie trzeba przetłumaczyć w projekcie.
                //-------------------------------------
                Rejestr rej = new Rejestr();
                // The registry language code picks the second file: "en" gives <install
                // folder>\AppData\Language\en.csv, next to PL.ini.
                string language_alfa = rej.Program_Language;
                string pl_folder_prog = Rejestr.ProgramInstallFolder;
                pl_folder_prog += "\\AppData\\Language\\";

                pl_folder_prog += "PL.ini";

                string another_folder_prog = Rejestr.ProgramInstallFolder;
                another_folder_prog += "\\AppData\\Language\\";
                another_folder_prog = another_folder_prog + language_alfa + ".csv";
                //-------------------------------------

                //Sprawdzenie istnienia pliku.
                //---------------------------
                if (File.Exists(pl_folder_prog) &
                    File.Exists(another_folder_prog))
                {
                    // Reached only when both files exist; each is read whole before parsing.
                    StreamReader plfi = new StreamReader(pl_folder_prog);
                    StreamReader extfi = new StreamReader(another_folder_prog);
                    string plip = plfi.ReadToEnd();
                    string extip = extfi.ReadToEnd();
                    extfi.Close();
                    plfi.Close();


                    //Dokonanie wce podziału.
                    //----------------------
                    string[] split = { "\r\n" };
                    // Unlike the loaders, this skips no header line, so the first line of PL.ini
                    // is matched like any other.
                    string[] plip_result = plip.Split(split, StringSplitOptions.RemoveEmptyEntries);
                    string[] extip_result = extip.Split(split, StringSplitOptions.RemoveEmptyEntries);
                    // wynik keeps one slot per PL.ini line, so result.ini has the same number of
                    // lines in the same order.
                    string[] wynik = new string[plip_result.Length];


                    //Petla szukająca --
                    //------------------
                    int idx = 0;
                    foreach (string plip_end in plip_result)
                    {
                        bool lFinded = false;
                        //Wycinam i przygotowuje string ( pod porównanie.)
                        string porownanie = plip_end.Substring(0, plip_end.IndexOf("#"));
                        // A line of the second file matches when it starts with the key followed
                        // by '#' and has as many '#' as the PL.ini line. The key Plik from
                        // Plik#File matches Plik#Datei but not Plik#Datei#x or Plikowy#Datei, and
                        // the first match wins.
                        foreach (string extip_end in extip_result)
                        {
                            //Dwa kryteria sa wymagane.
                            if (extip_end.IndexOf(porownanie + "#") == 0 &&
                                GetCharCount(extip_end, "#") == GetCharCount(plip_end, "#"))
                            {
                                wynik[idx] = extip_end;
                                lFinded = true;
                                break;
                            }
                        }
                        if (!lFinded)
                        {
                            // Unmatched keys are written as key#NotFound, such as Plik#NotFound,
                            // marking the lines still to translate.
                            wynik[idx] = porownanie + "#NotFound";
                        }
                        idx++;
                    }

                    //Ścieżka
                    //---------
                    string path_return = "";
                    // result.ini goes to the per-user language folder, which is created if
                    // missing, and is overwritten in UTF-8 on each run.
                    Language.GetApplicationPaths("LANG", ref path_return);
                    path_return = path_return + "result.ini";

                    //Generowanie nowego pliku result.ini
                    //-------------------------------
                    StreamWriter sw = new StreamWriter(path_return, false, Encoding.UTF8);
                    foreach (string item in wynik)
                    {
                        sw.WriteLine(item);
                    }
                    sw.Close();
                }
            }
            catch
            {
            }
        }
    }
}
