using System;
using System.Windows.Forms;

namespace DockingPalette
{
    /// <summary>
    /// The palette AutoCAD shows: the same assistant as the desktop program's window, in palette
    /// mode (drawings go into the drawing AutoCAD has open).
    /// </summary>
    public class Paleta_Asystenta : UserControl
    {
        public readonly AP2.Asystent asystent;

        public Paleta_Asystenta()
        {
            Name = "Paleta_Asystenta";
            Size = new System.Drawing.Size(400, 600);
            AP2.Program.UstawFolderInstalacji();
            AP2.Program.UstawBibliotekeUzytkownika();
            asystent = new AP2.Asystent(this, false, null);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            asystent.Uruchom();
        }
    }
}
