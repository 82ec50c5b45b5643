using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;

namespace ProgZew
{
    /// <summary>
    /// Insertion parameters of a block: rotation and the X, Y, Z scales.
    /// </summary>
    public class ACAD_block_params
    {
        public string Obrot;
        public double skalaX;
        public double skalaY;
        public double skalaZ;
    }

    /// <summary>
    /// The route to a CAD program running beside the desktop program: AutoCAD through its COM
    /// application object, Revit through its main window.
    /// </summary>
    public class ProgZew
    {
        /// <summary>
        /// Whether an AutoCAD process runs.
        /// </summary>
        public bool ACAD_Started()
        {
            IntPtr okno = IntPtr.Zero;
            return ProgramUruchomiony("acad", ref okno);
        }

        /// <summary>
        /// Sends the running AutoCAD the same -INSERT input the palette sends from inside it;
        /// false when AutoCAD can't be reached.
        /// </summary>
        public bool SendToACAD(string filepath, ACAD_block_params pars)
        {
            try
            {
                Autodesk.AutoCAD.Interop.AcadApplication acad =
                    (Autodesk.AutoCAD.Interop.AcadApplication)Marshal.GetActiveObject("AutoCAD.Application");
                acad.ActiveDocument.SendCommand(PAA_Autodesk.Autodesk_Class.KomendaWstawienia(filepath, pars));
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The parameters saved by the AutoCAD parameters dialog (REG\Parametry and
        /// ProgramConfig), read and converted as the dialog does.
        /// </summary>
        public static ACAD_block_params GetBlockParametersFromRegistry()
        {
            using (AutoCAD_Parametry dialog = new AutoCAD_Parametry())
            {
                dialog.PobierzUstawienia();
                return dialog.GetBlockParametersFromDialog();
            }
        }

        /// <summary>
        /// Whether a program runs, found by its process name ("acad", "Revit"); okno gets its
        /// main window.
        /// </summary>
        public bool ProgramUruchomiony(string program, ref IntPtr okno)
        {
            foreach (Process p in Process.GetProcessesByName(program))
            {
                okno = p.MainWindowHandle;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Drops the file on Revit's window, as dragging it there from a file manager does (Revit
        /// loads a dropped family).
        /// </summary>
        public void SendToRevit(ref IntPtr okno, ref string filepath)
        {
            // DROPFILES: offset of the list, drop point, non-client flag, wide characters; then
            // the file names, each ended by a 0, and an empty one.
            byte[] nazwy = Encoding.Unicode.GetBytes(filepath + "\0\0");
            IntPtr dane = GlobalAlloc(0x0042, (UIntPtr)(20 + nazwy.Length));
            IntPtr wsk = GlobalLock(dane);
            Marshal.WriteInt32(wsk, 0, 20);
            Marshal.WriteInt32(wsk, 16, 1);
            Marshal.Copy(nazwy, 0, wsk + 20, nazwy.Length);
            GlobalUnlock(dane);
            SetForegroundWindow(okno);
            PostMessage(okno, 0x0233, dane, IntPtr.Zero);
        }

        [DllImport("kernel32.dll")]
        static extern IntPtr GlobalAlloc(uint uFlags, UIntPtr dwBytes);

        [DllImport("kernel32.dll")]
        static extern IntPtr GlobalLock(IntPtr hMem);

        [DllImport("kernel32.dll")]
        static extern bool GlobalUnlock(IntPtr hMem);

        [DllImport("user32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        static extern bool PostMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);
    }
}
