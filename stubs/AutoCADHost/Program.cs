// Example that does AutoCAD's part for the plug-in (AutoCAD itself can't be had here): it
// loads DockingPalette.dll, calls Initialize of its extension application, runs the "paa"
// command found by its CommandMethod attribute and keeps the palette window open until it is
// closed. The stand-in AutoCAD (stubs/AutoCAD) prints the commands and messages it receives.
//   mono AutoCADHost.exe [path/to/DockingPalette.dll]
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.Runtime;

namespace AutoCADHost
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            string plik = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DockingPalette.dll");
            Assembly wtyczka = Assembly.LoadFrom(plik);
            foreach (Type t in wtyczka.GetTypes().Where(t => typeof(IExtensionApplication).IsAssignableFrom(t)))
            {
                ((IExtensionApplication)Activator.CreateInstance(t)).Initialize();
            }
            MethodInfo paa = wtyczka.GetTypes().SelectMany(t => t.GetMethods())
                .Single(m => m.GetCustomAttributes(typeof(CommandMethodAttribute), false)
                    .Cast<CommandMethodAttribute>().Any(a => a.GlobalName == "paa"));
            Console.WriteLine("Command: paa");
            paa.Invoke(null, null);
            Form okno = Application.OpenForms.Cast<Form>().Last();
            okno.VisibleChanged += delegate { if (!okno.Visible) Application.ExitThread(); };
            Application.Run();
        }
    }
}
