using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.Samples.DockingPalette;
using Autodesk.AutoCAD.Windows;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Shared helpers: a fresh temporary folder and the program's registry keys.</summary>
    static class Setup
    {
        public const string UserKey = @"SOFTWARE\SYMEZA\Archispace Assistant";
        public const string MachineKey = @"SOFTWARE\SYMEZA\Archispace Assistant\ProgramConfig";

        public static string NewFolder()
        {
            string d = Path.Combine(Path.GetTempPath(), "aa_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }

        /// <summary>Points the install folder (HKLM ...\ProgramConfig\ProgramInstallFolder) at a folder.</summary>
        public static void SetInstallFolder(string folder)
        {
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(MachineKey))
                k.SetValue("ProgramInstallFolder", folder);
        }

        /// <summary>Where the build copies the program's install data (AppData\).</summary>
        public static string InstallFolder
        {
            get { return Path.GetDirectoryName(typeof(Setup).Assembly.Location); }
        }

        /// <summary>
        /// Starts the desktop program's main window as Program.Main does (install folder, the
        /// form shown, its start run), in the given program language, with the "what's new"
        /// notice already seen (newsSeen false leaves it as the registry has it).
        /// </summary>
        public static AP2.PAA_StartForm StartProgram(string language, bool newsSeen = true)
        {
            Przygotuj(language, newsSeen);
            AP2.PAA_StartForm form = new AP2.PAA_StartForm();
            form.Show();
            for (int i = 0; i < 20; i++)
                Application.DoEvents();
            return form;
        }

        /// <summary>
        /// The assistant in AutoCAD: the plug-in's "paa" command builds the palette set holding
        /// Paleta_Asystenta (a new AutoCAD session: the last test's set is dropped).
        /// </summary>
        public static Form StartPalette(string language, out AP2.Asystent asystent)
        {
            Przygotuj(language);
            if (Paleta != null)
                Paleta.Window.Dispose();
            Paleta = null;
            ObslugaPalety.DoIt();
            asystent = ((DockingPalette.Paleta_Asystenta)Paleta[0]).asystent;
            for (int i = 0; i < 20; i++)
                Application.DoEvents();
            return Paleta.Window;
        }

        /// <summary>The plug-in's one palette set of the session (null before "paa").</summary>
        public static PaletteSet Paleta
        {
            get { return (PaletteSet)PoleZestawu.GetValue(null); }
            set { PoleZestawu.SetValue(null, value); }
        }

        static readonly FieldInfo PoleZestawu = typeof(ObslugaPalety).GetField("ps", BindingFlags.NonPublic | BindingFlags.Static);

        static void Przygotuj(string language, bool newsSeen = true)
        {
            SetInstallFolder(InstallFolder);
            MidaNo.Rejestr rejestr = new MidaNo.Rejestr();
            rejestr.Program_Language = language;
            if (newsSeen)
                rejestr.SetNewsViewed();
            // A new start of the program: the mail worker's stop flag of the last one is gone.
            PanelControl.Worker.ResetStopFlag();
        }

        /// <summary>
        /// Removes every registered library (through the key the program reads them with), their
        /// marker files and the last opened one (PathDB), so a test starts with only its own.
        /// </summary>
        public static void ClearLibraries()
        {
            RegistryKey baza = new MidaNo.Rejestr().GetKey("c", "DataBase");
            // The start would otherwise offer the library opened last (PathDB), now unregistered.
            new MidaNo.Rejestr().GetKey("c", "ProgramConfig").DeleteValue("PathDB", false);
            foreach (string kod in baza.GetSubKeyNames())
                baza.DeleteSubKeyTree(kod);
            if (Directory.Exists(Katalog.Markery))
                foreach (string f in Directory.GetFiles(Katalog.Markery))
                    File.Delete(f);
        }

        /// <summary>Closes the window as the user would (stops the mail worker).</summary>
        public static void Close(Form form)
        {
            form.Close();
            form.Dispose();
            Application.DoEvents();
        }
    }
}
