/*
 * Tests inserting and saving catalogue drawings, in the desktop form and in the palette run inside
 * the AutoCAD document. Each test opens the form or palette, finds a drawing button with Rysunek
 * and clicks it through Klik. It fills or captures any modal dialog through a Dialogi that is
 * active while the click runs. Results are checked against the last command the document received,
 * read by Wyslane and compared with a string from Komenda. They are also checked against the block
 * parameters kept in the registry and the files written. Wybierz, Zakladka, Kontrolka, Przyciski
 * and Otworz come from ContentTests by the static import.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Wyswietlanie;
using Xunit;
using static Tests.ContentTests;

namespace Tests
{
    /// <summary>Inserting a catalogue drawing into the CAD program.</summary>
    public class CadTests
    {
        /// <summary>
        /// OnClick and OnMouseDown are protected, so they are called by reflection with a
        /// MouseEventArgs at (5, 5). A right button goes to OnMouseDown and any other button to
        /// OnClick.
        /// </summary>
        static void Klik(Control c, MouseButtons przycisk)
        {
            MouseEventArgs m = new MouseEventArgs(przycisk, 1, 5, 5, 0);
            string metoda = przycisk == MouseButtons.Right ? "OnMouseDown" : "OnClick";
            typeof(Control).GetMethod(metoda, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { m });
            // Runs the queued messages, so whatever the handler started has happened before the
            // test checks it.
            Application.DoEvents();
        }

        /// <summary>
        /// Selects node wezel (103 by default), then the tab named zakladka, then the "AutoCAD" tab
        /// of the nested platform TabControl. It returns the one button whose text box reads nazwa;
        /// Single throws when none or more than one match.
        /// </summary>
        static ListViewButton Rysunek(AP2.Asystent a, string zakladka, string nazwa, string wezel = "103")
        {
            TabControl tc = Wybierz(a, wezel);
            tc.SelectedTab = Zakladka(tc, zakladka);
            // Lets the tab change be handled before the nested platform TabControl is looked up in
            // the selected tab.
            Application.DoEvents();
            TabControl platformy = Kontrolka<TabControl>(tc.SelectedTab);
            return Przyciski(Zakladka(platformy, "AutoCAD")).Single(p => p.TeBo.Text == nazwa);
        }

        static string Wyslane()
        {
            // Null when nothing was sent, so an expected command then fails the assertion instead
            // of throwing.
            return Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.SentCommands.LastOrDefault();
        }

        static string Komenda(string plik, string skala, string obrot)
        {
            // Two escape characters, layer 0 made current, then -INSERT of the quoted file with
            // the same scale on X, Y and Z and the rotation, each step ended by a carriage return.
            // For example, scale "0.02" and rotation "90" end in _Z 0.02\r_ROTATE 90\r.
            return "\u001b\u001b_-LAYER\r_MAKE 0\r\r_-INSERT \"" + plik + "\"\r_X " + skala + "\r_Y " + skala + "\r_Z " + skala + "\r_ROTATE " + obrot + "\r";
        }

        [Fact]
        public void In_the_desktop_program_with_no_CAD_running_a_click_takes_the_not_running_message()
        {
            Katalog k;
            AP2.PAA_StartForm form = Otworz(out k);
            try
            {
                ListViewButton rysunek = Rysunek(form.asystent, "Rysunki", "Drzwi 80");
                using (Dialogi dialogi = new Dialogi())
                {
                    Klik(rysunek.PiBo, MouseButtons.Left);
                    // With no CAD running, the left click must show a dialog that says AutoCAD has
                    // to be started first.
                    Assert.Contains(dialogi.Teksty, t => t.Contains("należy uruchomić wcześniej program AutoCAD.\n"));
                }
            }
            finally
            {
                Setup.Close(form);
            }
        }

        [Fact]
        public void In_AutoCAD_the_parameters_dialog_values_reach_the_insert_command_and_are_kept()
        {
            Setup.ClearLibraries();
            Katalog k = Katalog.Przyklad("cad");
            k.Tresc();
            AP2.Asystent a;
            // The palette is started with language pl; a is its assistant, whose display panel and
            // context menu the test drives.
            Form paleta = Setup.StartPalette("pl", out a);
            try
            {
                ListViewButton rysunek = Rysunek(a, "Rysunki", "Drzwi 80");
                Klik(rysunek.PiBo, MouseButtons.Right);
                using (Dialogi dialogi = new Dialogi())
                {
                    // Runs on the parameters dialog: unit m, scale 2, rotation 90, keep settings
                    // ticked, then OK.
                    dialogi.Wypelnij = okno =>
                    {
                        okno.Controls.Find("comboBox1", true)[0].Text = "m";
                        okno.Controls.Find("SkalaX", true)[0].Text = "2";
                        okno.Controls.Find("comboBox3", true)[0].Text = "90";
                        ((CheckBox)okno.Controls.Find("ZapamietajUstawienia", true)[0]).Checked = true;
                        ((Button)okno.Controls.Find("OK", true)[0]).PerformClick();
                    };
                    // The dialog opens from this click, inside the using, so Wypelnij gets it.
                    a.PanelWyswietlania.MenuPodreczne.Items["MenuPodreczne_WstawDoParametry"].PerformClick();
                }
                string temp = "";
                // The "Temp" kind gives the folder that the expected insert path starts with.
                MidaNo.Language.GetApplicationPaths("Temp", ref temp);
                // 2 in metres on a centimetre base: 0,02 on each axis (equal scale).
                Assert.Equal(Komenda(temp + "2006.dwg", "0.02", "90"), Wyslane());

                // Keeping the settings stores them: the rotation comes back as the string "90" and
                // each scale as the number 0.02.
                ProgZew.ACAD_block_params zapisane = ProgZew.ProgZew.GetBlockParametersFromRegistry();
                Assert.Equal(new object[] { "90", 0.02, 0.02, 0.02 }, new object[] { zapisane.Obrot, zapisane.skalaX, zapisane.skalaY, zapisane.skalaZ });

                // A plain insert uses the kept parameters.
                Klik(Rysunek(a, "Detale", "Detal progu").PiBo, MouseButtons.Right);
                a.PanelWyswietlania.MenuPodreczne.Items["MenuPodreczne_WstawDo"].PerformClick();
                Assert.Equal(Komenda(temp + "2008.dwg", "0.02", "90"), Wyslane());
            }
            finally
            {
                Setup.Close(paleta);
            }
        }

        [Fact]
        public void A_zipped_drawing_is_extracted_to_the_chosen_folder_and_inserted_from_there()
        {
            Setup.ClearLibraries();
            Katalog k = Katalog.Przyklad("zip");
            k.Tresc();
            string folder = Setup.NewFolder();
            // The unzip folder is set to a new empty folder, so the extracted files can be looked
            // for there alone.
            new AP2.Rejestr().UnzipFolder = folder;
            AP2.Asystent a;
            Form paleta = Setup.StartPalette("pl", out a);
            try
            {
                ListViewButton detal = Rysunek(a, "Detale", "Detal ZIP");
                using (Dialogi dialogi = new Dialogi())
                    Klik(detal.PiBo, MouseButtons.Left);
                // The archive's texture file has to lie in the chosen folder with its content.
                Assert.Equal("texture", File.ReadAllText(Path.Combine(folder, "tekstura.jpg")));
                ProgZew.ACAD_block_params p = ProgZew.ProgZew.GetBlockParametersFromRegistry();
                // The expected scale and rotation are whatever the registry holds, with a decimal
                // comma turned into a point, e.g. 0,02 into 0.02. The path joins the folder and
                // the file with a backslash.
                Assert.Equal(Komenda(folder + "\\2015.dwg", p.skalaX.ToString().Replace(',', '.'), p.Obrot), Wyslane());
            }
            finally
            {
                Setup.Close(paleta);
            }
        }

        [Fact]
        public void Save_as_copies_the_drawing_file()
        {
            Katalog k;
            AP2.PAA_StartForm form = Otworz(out k);
            try
            {
                // Right-click on a drawing, "Zapisz jako": the name the program offers, then the
                // user's own path, and Save.
                Func<string, string, string, string> zapisz = (wezel, rysunek, oferowana) =>
                {
                    // Each call copies to kopia.dwg in a new folder, so an earlier copy can't
                    // satisfy a later call.
                    string cel = Path.Combine(Setup.NewFolder(), "kopia.dwg");
                    Klik(Rysunek(form.asystent, "Rysunki", rysunek, wezel).PiBo, MouseButtons.Right);
                    using (Dialogi dialogi = new Dialogi())
                    {
                        dialogi.Wypelnij = okno =>
                        {
                            // Finds, at any depth of the save dialog, the one ComboBox ending in
                            // .dwg. It checks the offered name, replaces it with the target path
                            // and presses Save.
                            ComboBox nazwa = Wszystkie(okno).OfType<ComboBox>().Single(c => c.Text.EndsWith(".dwg"));
                            Assert.Equal(oferowana, nazwa.Text);
                            nazwa.Text = cel;
                            Wszystkie(okno).OfType<Button>().Single(b => b.Text == "Save").PerformClick();
                        };
                        form.asystent.PanelWyswietlania.MenuPodreczne.Items["zapiszJakoToolStripMenuItem"].PerformClick();
                    }
                    // Reading the copy shows that the drawing file's content, not just a name, was
                    // written.
                    return File.ReadAllText(cel);
                };
                // The offered name is the object's name, a space, the drawing's name and .dwg.
                Assert.Equal("drawing 2006", zapisz("103", "Drzwi 80", "Drzwi wewnętrzne Drzwi 80.dwg"));
                // A drawing with no file-type row is offered as a .dwg.
                Assert.Equal("drawing 2016", zapisz("104", "Drzwi 90", "Drzwi zewnętrzne Drzwi 90.dwg"));
            }
            finally
            {
                Setup.Close(form);
            }
        }

        /// <summary>
        /// Walks depth-first, yielding each control before its children, so controls nested in
        /// containers of a dialog are found too.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> Wszystkie(Control c)
        {
            foreach (Control d in c.Controls)
            {
                yield return d;
                foreach (Control e in Wszystkie(d))
                    yield return e;
            }
        }
    }
}
