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
    }
}
