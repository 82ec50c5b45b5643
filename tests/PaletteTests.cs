/*
 * Tests the AutoCAD plug-in through ObslugaPalety. Zaladuj unloads all menu groups, wipes the
 * plug-in's registry settings, optionally stores a menu file path and runs Initialize; the tests
 * then read back the menu groups, the menu bar and the editor's messages. The last test runs the
 * "paa" command via Setup.StartPalette and checks that the palette set is built once, holds one
 * palette, and can be shown again with DoItII after its window closes.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Samples.DockingPalette;
using Autodesk.AutoCAD.Windows;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    /// <summary>The AutoCAD plug-in: loading it, and its "paa" and "paaw" commands.</summary>
    public class PaletteTests
    {
        /// <summary>
        /// Per-user key the plug-in's settings live under; Zaladuj deletes it before each load so
        /// no value carries over between tests.
        /// </summary>
        const string Ustawienia = Setup.UserKey + @"\Acad_Palett";

        /// <summary>
        /// The running AutoCAD application as its COM interop object, which is what exposes
        /// MenuGroups and MenuBar.
        /// </summary>
        static AcadApplication Acad
        {
            get { return (AcadApplication)Autodesk.AutoCAD.ApplicationServices.Application.AcadApplication; }
        }

        static void Zaladuj(string cui)
        {
            // Unloads from the last index down, so removing a group does not shift the indices
            // still to be visited.
            for (int i = Acad.MenuGroups.Count - 1; i >= 0; i--)
                Acad.MenuGroups.Item(i).Unload();
            // The false argument lets the delete pass silently when the key is absent.
            Registry.CurrentUser.DeleteSubKeyTree(Ustawienia, false);
            // With null no CUI value is written, leaving the plug-in without a menu file to load.
            if (cui != null)
                using (RegistryKey k = Registry.CurrentUser.CreateSubKey(Ustawienia))
                    k.SetValue("CUI", cui);
            new ObslugaPalety().Initialize();
        }

        [Fact]
        public void Loading_puts_the_ARCHISPACE_menus_named_in_the_settings_on_the_menu_bar()
        {
            Zaladuj(Path.Combine(Setup.InstallFolder, "Archispace.cui"));
            Assert.Equal("ARCHISPACE", Acad.MenuGroups.Item(0).Name);
            Assert.Equal(new[] { "Archispace" }, Acad.MenuBar);
            // The last editor message is the plug-in's load notice.
            Assert.Equal("SYMEZA Archispace Assistant", Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor.Messages.Last());
            // Loaded again (the group already there), nothing is added twice.
            new ObslugaPalety().Initialize();
            // A second Initialize with the group already loaded leaves one group and one menu-bar
            // entry.
            Assert.Equal(1, Acad.MenuGroups.Count);
            Assert.Equal(new[] { "Archispace" }, Acad.MenuBar);
        }

        [Fact]
        public void Loading_with_no_menu_file_set_says_it_is_not_loaded()
        {
            Zaladuj(null);
            Assert.Equal(0, Acad.MenuGroups.Count);
            Assert.Equal("SYMEZA Archispace Assistant: Archispace.CUI not loaded\n", Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor.Messages.Last());
        }

        [Fact]
        public void Loading_with_no_drawing_open_puts_the_menus_on_the_bar_and_closes_the_splash()
        {
            var dokumenty = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager;
            var rysunek = dokumenty.MdiActiveDocument;
            // Clearing the active document simulates AutoCAD with no drawing open; the finally
            // block restores it so later tests still have an editor to write messages to.
            dokumenty.MdiActiveDocument = null;
            try
            {
                Zaladuj(Path.Combine(Setup.InstallFolder, "Archispace.cui"));
                Assert.Equal(new[] { "Archispace" }, Acad.MenuBar);
                // No splash form may remain open after loading.
                Assert.Empty(Application.OpenForms.OfType<PL.Symeza.AutoCAD.PZP.SplashScreen>());
            }
            finally
            {
                dokumenty.MdiActiveDocument = rysunek;
            }
        }

        [Fact]
        public void Paa_builds_one_palette_set_holding_the_assistant_and_paaw_shows_it_again()
        {
            Setup.ClearLibraries();
            Katalog.Przyklad("paa").Tresc();
            AP2.Asystent a;
            Form okno = Setup.StartPalette("pl", out a);
            try
            {
                PaletteSet ps = Setup.Paleta;
                Assert.True(ps.Visible);
                Assert.Equal(1, ps.Count);
                Assert.Equal("Paleta_Asystenta", ps[0].Name);
                // The assistant in it is started: the library and its languages are chosen, its tree shown.
                Assert.Equal("Katalog paa", a.PanelKontrolny.DataBaseComboBox.Text);
                ComboBox flagi = (ComboBox)a.PanelKontrolny.Controls["combo_Flags"];
                Assert.Equal(new[] { "Polski", "English" }, flagi.Items.Cast<object>().Select(i => i.ToString()));
                Assert.Equal(0, flagi.SelectedIndex);
                Assert.Equal(2, ((TreeView)a.PanelEksplorera.tabControl1.TabPages[0].Controls[0]).Nodes.Count);

                // A second DoIt reuses the set held in the plug-in's static field, so the instance
                // and its single palette are unchanged.
                ObslugaPalety.DoIt();
                Assert.Same(ps, Setup.Paleta);
                Assert.Equal(1, ps.Count);

                // Closing the window only hides the set, which is what lets DoItII show it again.
                okno.Close();
                Assert.False(ps.Visible);
                ObslugaPalety.DoItII();
                Assert.True(ps.Visible);
            }
            finally
            {
                Setup.Close(okno);
            }
        }
    }
}
