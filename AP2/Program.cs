using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace AP2
{
    public static class Program
    {
        [STAThread]
        static void Main()
        {
            UstawFolderInstalacji();
            UstawBibliotekeUzytkownika();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new PAA_StartForm());
        }

        /// <summary>
        /// The code reads the install folder (the one holding AppData\) only from HKLM
        /// ...\ProgramConfig\ProgramInstallFolder; when that is not set, it is pointed at the
        /// program's own folder (also from the AutoCAD palette, which loads it from there).
        /// </summary>
        public static void UstawFolderInstalacji()
        {
            if (string.IsNullOrEmpty(MidaNo.Rejestr.ProgramInstallFolder))
            {
                try
                {
                    using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\SYMEZA\Archispace Assistant\ProgramConfig"))
                    {
                        key.SetValue("ProgramInstallFolder", Path.GetDirectoryName(typeof(Program).Assembly.Location));
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// The user library (the catalogue the Sync button fills from the web service) ships empty
        /// as install\AppData\objdata.dat. Where REG\DataBase\Sync names no library yet, a copy
        /// is put in the user's AppData folder and registered there as an installation would:
        /// Path, Name "Archispace - web" (the name the code recognises) and its marker file.
        /// </summary>
        public static void UstawBibliotekeUzytkownika()
        {
            string sciezka = "";
            new MidaNo.Rejestr().GetSyncPath(ref sciezka);
            if (sciezka.Length > 0)
            {
                return;
            }
            try
            {
                MidaNo.Language.GetApplicationPaths("APP", ref sciezka);
                sciezka += "objdata.dat";
                if (!File.Exists(sciezka))
                {
                    File.Copy(MidaNo.Rejestr.ProgramInstallFolder + "\\AppData\\objdata.dat", sciezka);
                }
                RegistryKey key = new MidaNo.Rejestr().GetKey("c", "DataBase\\Sync");
                key.SetValue("Path", sciezka);
                key.SetValue("Name", "Archispace - web");
                key.SetValue("Language", "pl");
                // Mono gives the key's name back in lower case, and the marker is looked up by it.
                string markery = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\SYMEZA\\Archispace Assistant\\DataBase\\";
                Directory.CreateDirectory(markery);
                File.WriteAllText(markery + "sync", sciezka + ";;;Archispace - web");
            }
            catch
            {
            }
        }
    }
}
