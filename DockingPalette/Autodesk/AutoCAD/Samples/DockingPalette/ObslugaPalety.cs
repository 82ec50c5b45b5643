/*
 * Runs as an AutoCAD extension. When it loads, Initialize shows a splash screen while LoadMyCui
 * makes sure the ARCHISPACE menu group is loaded and its menus are on the menu bar. The paa
 * command builds a single floating palette set holding a Paleta_Asystenta panel, keeps it in the
 * static field ps and reuses it on later calls; paaw only shows it again once it exists.
 * ObslugaLiniiKomend works on ps, and UnloadCui works on the ARCHISPACE group, so both depend on
 * these being in place.
 */
using System;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using System.Windows.Forms;
using Autodesk.AutoCAD.Windows;
using Autodesk.AutoCAD.Interop;
using System.Windows;



using Microsoft.Win32;

using DockingPalette;
namespace Autodesk.AutoCAD.Samples.DockingPalette
{
    public class ObslugaPalety : IExtensionApplication
    {
        /// <summary>
        /// Every command shares this field. It stays null until paa first runs, and the same
        /// palette set is reused afterwards.
        /// </summary>
        private static PaletteSet ps;

        public void Terminate()
        {

        }

        public void Initialize()
        {

            PL.Symeza.AutoCAD.PZP.SplashScreen sp = new PL.Symeza.AutoCAD.PZP.SplashScreen();
            sp.Show();

            // Any exception from loading the menu, such as a missing registry key or CUI path, is
            // caught here and reported as the menu not being loaded. The splash screen is still
            // closed and startup goes on.
            try
            {
                LoadMyCui();

                // With no drawing open there is no command line to write to.
                Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument?.Editor.WriteMessage("SYMEZA Archispace Assistant");
            }
            catch (System.Exception e)
            {
                Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument?.Editor.WriteMessage("SYMEZA Archispace Assistant: Archispace.CUI not loaded\n"); 
            }
            sp.Close();
        }

        [CommandMethod("paaw")]
        public static void DoItII()
        {
            // Does nothing until paa has created the palette set; otherwise it shows the set
            // unrolled.
            if (ps != null)
            {
                ps.Visible = true;
                ps.RolledUp = false;

                Autodesk.AutoCAD.ApplicationServices.Application.UpdateScreen();
            }
        } 

        [CommandMethod("paa")]
        public static void DoIt()
        {
            try
            {
                // On the first call this builds the set, adds its single panel and shows it
                // undocked with a 400×600 minimum size. Later calls only reapply the display
                // settings, with a 450×500 minimum instead.
                if (ps == null)
                {
                    ps = new PaletteSet("SYMEZA Archispace Assistant");

                    ps.Style = PaletteSetStyles.ShowPropertiesMenu | PaletteSetStyles.ShowCloseButton;

                    ps.Add("PaletaTestowa1", new Paleta_Asystenta());

                    ps.Visible = true;

                    ps.MinimumSize = new System.Drawing.Size(400, 600);

                    // DockEnabled = None forbids docking to any side, and Dock = None keeps the
                    // set floating.
                    ps.DockEnabled = DockSides.None;

                    ps.Dock = DockSides.None;

                    ps.Visible = false;
                    ps.Visible = true;
                    ps.AutoRollUp = true;
                    ps.RolledUp = false;
                    Autodesk.AutoCAD.ApplicationServices.Application.UpdateScreen();
                }
                else
                {
                    ps.MinimumSize = new System.Drawing.Size(450, 500);
                    ps.Visible = true;
                    ps.DockEnabled = DockSides.None;
                    ps.Dock = DockSides.None;
                    ps.AutoRollUp = true;
                    ps.RolledUp = false;
                    ps.Visible = false;
                    ps.Visible = true;

                    Autodesk.AutoCAD.ApplicationServices.Application.UpdateScreen();
                }
            }
            catch (System.Exception e)
            {
                Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument?.Editor.WriteMessage("SYMEZA Archispace Assistant: " + e.Message + "\n");
            }
        }


        private static void Application_BeginQuit(object sender, EventArgs e)
        {
            UnloadCui();
        }


        private static void Application_QuitWillStart(object sender, EventArgs e)
        {
        }

        private static void UnloadCui()
        {
            AcadApplication acadApp = (AcadApplication)Autodesk.AutoCAD.ApplicationServices.Application.AcadApplication;

            // Writes every group name to the command line until ARCHISPACE is found; names are
            // compared upper-cased, so "Archispace" also matches. Setting i to Count after the
            // unload ends the loop, so groups after it are not listed.
            for (int i = 0; i < acadApp.MenuGroups.Count; i++)
            {
                Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("Modul found:"+acadApp.MenuGroups.Item(i).Name + "\n");
                if (acadApp.MenuGroups.Item(i).Name.ToUpper() == "ARCHISPACE")
                {
                    acadApp.MenuGroups.Item(i).Unload();
                    i = acadApp.MenuGroups.Count;
                }
            }

        }

        private static void LoadMyCui()
        {
            AcadApplication acadApp = (AcadApplication)(Autodesk.AutoCAD.ApplicationServices.Application.AcadApplication);
            bool mfound = false;


            // Scans for an already loaded ARCHISPACE group, ignoring case; the group is loaded
            // only when none is found.
            for (int i = 0; i < acadApp.MenuGroups.Count; i++)
            {
                if (acadApp.MenuGroups.Item(i).Name.ToUpper() == "ARCHISPACE")
                {
                    mfound = true;
                }
            }

            if (!mfound)
            {
                string path = @"SOFTWARE\SYMEZA\Archispace Assistant\Acad_Palett";
                // The CUI file path comes from the CUI value under this per-user key; a missing
                // value reads as an empty string.
                RegistryKey myKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(path, true);
                string cui_tmp = (string)myKey.GetValue("CUI", "");
                myKey.Close();

                acadApp.MenuGroups.Load(cui_tmp, Type.Missing);
            }

            // Both paths reach this point, so the menus of an already loaded group are also put
            // back on the menu bar.
            AcadMenuGroup grp = acadApp.MenuGroups.Item("ARCHISPACE");

            // Each menu not yet on the menu bar is inserted at its own index i, so the third menu
            // of the group goes to position 2.
            for (int i = 0; i < grp.Menus.Count; i++)
            {
                if (grp.Menus.Item(i).OnMenuBar != true)
                {
                    grp.Menus.InsertMenuInMenuBar(grp.Menus.Item(i).Name, i);
                }
            }
        }


        /// <summary>
        /// Changes palette-set settings from the command line. Every branch uses ps, which only paa
        /// creates, so paa must have run first.
        /// </summary>
        private static void ObslugaLiniiKomend()
        {
            Editor ed = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor;

            PromptResult pr = ed.GetKeywords("Parametry PAA:", "Widoczny");

            if (pr.Status == PromptStatus.OK)
            {
                switch (pr.StringResult)
                {
                    case "Opacity":
                        PromptIntegerResult pr2;
                        // Asks again while the value lies outside 0–100. Entering 150 prints the
                        // range message and prompts again; entering 40 ends the loop and becomes
                        // the opacity. A cancelled prompt leaves the loop through break.
                        do
                        {
                            pr2 = ed.GetInteger("Enter opacity:");
                            if (pr2.Status != PromptStatus.OK)
                                break;
                            if (pr2.Value < 0 || pr2.Value > 100)
                                ed.WriteMessage("Opacity must be between 0 and 100\n");
                        } while (pr2.Value < 0 || pr2.Value > 100);
                        ps.Opacity = pr2.Value;
                        break;

                    case "TitleBarLocation":
                        pr = ed.GetKeywords("Select titlebar location:", "Left", "Right");
                        if (pr.Status == PromptStatus.OK)
                            switch (pr.StringResult)
                            {
                                case "Left":
                                    ps.TitleBarLocation =
                                                PaletteSetTitleBarLocation.Left;
                                    break;
                                case "Right":
                                    ps.TitleBarLocation =
                                                PaletteSetTitleBarLocation.Right;
                                    break;
                            }
                        break;


                    case "Docking":
                        pr = ed.GetKeywords(
                                    "Choose a docking option:",
                                    "None", "Left", "Right", "Top", "Bottom");
                        if (pr.Status == PromptStatus.OK)
                            switch (pr.StringResult)
                            {
                                case "None":
                                    ps.Dock = DockSides.None;
                                    break;
                                case "Left":
                                    ps.Dock = DockSides.Left;
                                    break;
                                case "Right":
                                    ps.Dock = DockSides.Right;
                                    break;
                                case "Top":
                                    ps.Dock = DockSides.Top;
                                    break;
                                case "Bottom":
                                    ps.Dock = DockSides.Bottom;
                                    break;
                            }
                        break;

                    // Turns auto roll-up off before rolling up, the same steps as answering Nie
                    // under Widoczny.
                    case "ss":
                        ps.AutoRollUp = false;
                        ps.RolledUp = true;
                        break;

                    case "Widoczny":
                        // CMDECHO is set to 0 before the Tak/Nie prompt. Tak unrolls the set; Nie
                        // turns off auto roll-up and rolls the set up.
                        Autodesk.AutoCAD.ApplicationServices.Application.SetSystemVariable("CMDECHO", 0);

                        PromptResult pr3 = ed.GetKeywords("Widoczny:", "Tak", "Nie");
                        if (pr3.Status == PromptStatus.OK)
                            switch (pr3.StringResult)
                            {
                                case "Tak":
                                    ps.RolledUp = false;
                                    break;
                                case "Nie":
                                    ps.AutoRollUp = false;
                                    ps.RolledUp = true;
                                    break;
                            }

                        break;

                    case "PodajDokowanie":


                        // Writes the DockSides value as text with no trailing newline, for example
                        // None after paa has run.
                        ed.WriteMessage(ps.DockEnabled.ToString());

                        break;

                }
            }
        }
    }
}
