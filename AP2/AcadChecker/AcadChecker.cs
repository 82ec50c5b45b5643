using System;
using System.IO;
using Microsoft.Win32;

namespace AcadChecker
{
    /// <summary>
    /// Looks for AutoCAD installations that the assistant is not yet integrated with. AutoCAD
    /// keeps one key per installed product under HKLM\SOFTWARE\Autodesk\AutoCAD\R{version}\ACAD-{id},
    /// and loads a plug-in named under that product's Applications key (LOADER = the dll);
    /// a product counts as integrated when one of them, in HKCU or HKLM, loads DockingPalette.dll.
    /// </summary>
    public class AcadChecker
    {
        private const string AutoCADKey = @"SOFTWARE\Autodesk\AutoCAD";
        private const string Wtyczka = "DockingPalette.dll";

        public bool InstaledNewPrograms()
        {
            RegistryKey acad = Registry.LocalMachine.OpenSubKey(AutoCADKey);
            if (acad == null)
            {
                return false;
            }
            foreach (string wersja in acad.GetSubKeyNames())
            {
                RegistryKey wersjaKey = acad.OpenSubKey(wersja);
                foreach (string produkt in wersjaKey.GetSubKeyNames())
                {
                    string aplikacje = AutoCADKey + "\\" + wersja + "\\" + produkt + "\\Applications";
                    if (!Zintegrowany(Registry.CurrentUser.OpenSubKey(aplikacje)) && !Zintegrowany(Registry.LocalMachine.OpenSubKey(aplikacje)))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private static bool Zintegrowany(RegistryKey aplikacje)
        {
            if (aplikacje != null)
            {
                foreach (string nazwa in aplikacje.GetSubKeyNames())
                {
                    string loader = aplikacje.OpenSubKey(nazwa).GetValue("LOADER", "").ToString();
                    if (string.Equals(Path.GetFileName(loader.Replace('\\', '/')), Wtyczka, StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
