// Stand-in for AutoCAD's COM application object and its menu groups (AutoCAD itself can't be
// had here). Commands sent through it reach the active drawing. A menu file is read as the XML
// of a .cui file: the MenuGroup element's Name gives the group, each PopMenu's Name element a
// menu; menus put on the menu bar are listed in order.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Autodesk.AutoCAD.Interop
{
    public class AcadApplication
    {
        public AcadMenuGroups MenuGroups { get; } = new AcadMenuGroups();

        /// <summary>The active drawing, as the .NET API's MdiActiveDocument.</summary>
        public AcadDocument ActiveDocument
        {
            get { return new AcadDocument(ApplicationServices.Application.DocumentManager.MdiActiveDocument); }
        }

        /// <summary>Names of the menus on the menu bar, left to right.</summary>
        public List<string> MenuBar { get; } = new List<string>();
    }

    public class AcadDocument
    {
        readonly ApplicationServices.Document document;

        internal AcadDocument(ApplicationServices.Document document)
        {
            this.document = document;
        }

        public void SendCommand(string command)
        {
            // The stub document only records and prints the string, unlike AutoCAD, where
            // SendCommand runs it in the drawing as if it were typed at the command line.
            document.SendStringToExecute(command, true, false, true);
        }
    }

    public class AcadMenuGroups
    {
        readonly List<AcadMenuGroup> groups = new List<AcadMenuGroup>();

        public int Count { get { return groups.Count; } }

        public AcadMenuGroup Item(object index)
        {
            if (index is int)
                return groups[(int)index];
            AcadMenuGroup g = groups.FirstOrDefault(x => string.Equals(x.Name, (string)index, StringComparison.OrdinalIgnoreCase));
            if (g == null)
                throw new ArgumentException("No menu group named " + index);
            return g;
        }

        /// <summary>
        /// baseMenu is ignored in this stub, while in AutoCAD it chooses whether the file is loaded
        /// as the base menu.
        /// </summary>
        public AcadMenuGroup Load(string menuFileName, object baseMenu)
        {
            XDocument doc = XDocument.Load(menuFileName);
            XElement group = doc.Descendants("MenuGroup").First();
            AcadMenuGroup g = new AcadMenuGroup(this, (string)group.Attribute("Name"));
            foreach (XElement pop in group.Descendants("PopMenu"))
                g.Menus.Add(new AcadPopupMenu(g, (string)pop.Element("Name")));
            groups.Add(g);
            return g;
        }

        internal void Remove(AcadMenuGroup g)
        {
            groups.Remove(g);
        }
    }

    public class AcadMenuGroup
    {
        readonly AcadMenuGroups owner;

        internal AcadMenuGroup(AcadMenuGroups owner, string name)
        {
            this.owner = owner;
            Name = name;
            Menus = new AcadPopupMenus();
        }

        public string Name { get; }
        public AcadPopupMenus Menus { get; }

        public void Unload()
        {
            foreach (AcadPopupMenu m in Menus.All)
                MenuBar.Remove(m.Name);
            owner.Remove(this);
        }

        internal static List<string> MenuBar
        {
            get { return ((AcadApplication)ApplicationServices.Application.AcadApplication).MenuBar; }
        }
    }

    public class AcadPopupMenus
    {
        readonly List<AcadPopupMenu> menus = new List<AcadPopupMenu>();
        public int Count { get { return menus.Count; } }
        internal IEnumerable<AcadPopupMenu> All { get { return menus.ToArray(); } }

        internal void Add(AcadPopupMenu m)
        {
            menus.Add(m);
        }

        public AcadPopupMenu Item(object index)
        {
            if (index is int)
                return menus[(int)index];
            return menus.First(m => m.Name == (string)index);
        }

        public AcadPopupMenu InsertMenuInMenuBar(string menuName, object index)
        {
            AcadPopupMenu m = Item(menuName);
            List<string> bar = AcadMenuGroup.MenuBar;
            bar.Insert(Math.Min(Convert.ToInt32(index), bar.Count), m.Name);
            return m;
        }
    }

    public class AcadPopupMenu
    {
        readonly AcadMenuGroup group;

        internal AcadPopupMenu(AcadMenuGroup group, string name)
        {
            this.group = group;
            Name = name;
        }

        public string Name { get; }

        public bool OnMenuBar
        {
            get { return AcadMenuGroup.MenuBar.Contains(Name); }
        }
    }
}
