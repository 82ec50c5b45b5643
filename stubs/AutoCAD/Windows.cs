// Stand-in for AutoCAD's palette set (AutoCAD itself can't be had here): a plain window that
// shows the controls added to it, one tab each.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.Windows
{
    [Flags]
    public enum PaletteSetStyles
    {
        ShowPropertiesMenu = 2,
        ShowAutoHideButton = 4,
        ShowCloseButton = 8
    }

    [Flags]
    public enum DockSides
    {
        None = 0,
        Left = 0x1000,
        Right = 0x2000,
        Top = 0x4000,
        Bottom = 0x8000
    }

    public enum PaletteSetTitleBarLocation
    {
        Left,
        Right
    }

    public class PaletteSet
    {
        readonly Form window = new Form();
        readonly TabControl palettes = new TabControl { Dock = DockStyle.Fill };

        public PaletteSet(string name)
        {
            window.Text = name;
            window.Size = new Size(450, 650);
            window.Controls.Add(palettes);
            // Closing a palette set hides it; the set lives on for the next "show" command.
            window.FormClosing += (s, e) => { e.Cancel = true; window.Hide(); };
        }

        /// <summary>The window that stands for the palette set.</summary>
        public Form Window { get { return window; } }

        public PaletteSetStyles Style { get; set; }
        public DockSides DockEnabled { get; set; }
        public DockSides Dock { get; set; }
        public bool AutoRollUp { get; set; }
        public bool RolledUp { get; set; }
        public PaletteSetTitleBarLocation TitleBarLocation { get; set; }

        public int Count { get { return palettes.TabPages.Count; } }

        public Control this[int index] { get { return palettes.TabPages[index].Controls[0]; } }

        public bool Visible
        {
            get { return window.Visible; }
            set { window.Visible = value; }
        }

        public Size MinimumSize
        {
            get { return window.MinimumSize; }
            set { window.MinimumSize = value; }
        }

        public int Opacity
        {
            get { return (int)Math.Round(window.Opacity * 100); }
            set { window.Opacity = value / 100.0; }
        }

        public void Add(string name, Control control)
        {
            // In AutoCAD a palette's control has no .NET parent: code that climbs to its top
            // control finds the palette control itself. The window here goes by its name.
            if (Count == 0)
            {
                window.Name = control.Name;
            }
            TabPage page = new TabPage(name);
            control.Dock = DockStyle.Fill;
            page.Controls.Add(control);
            palettes.TabPages.Add(page);
        }
    }
}
