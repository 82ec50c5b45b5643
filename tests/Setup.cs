using System;
using System.IO;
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
    }
}
