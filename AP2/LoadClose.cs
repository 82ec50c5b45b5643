using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace AP2
{
    /// <summary>
    /// Keeps the favourites tree between runs, in Ulubione.xml in the program's application-data
    /// folder (Language.GetApplicationPaths "APP"): one element per node, nested as the tree, with
    /// the node properties the favourites code reads back (Name, Text, Tag = library path,
    /// SelectedImageKey = language, ImageKey).
    /// </summary>
    public class LoadClose
    {
        static readonly string[] Wlasciwosci = { "Name", "Text", "Tag", "SelectedImageKey", "ImageKey" };

        static string PlikUlubionych()
        {
            string path = "";
            MidaNo.Language.GetApplicationPaths("APP", ref path);
            return path + "Ulubione.xml";
        }

        public void ZapisUlubionych(TreeView ulubione)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateElement("Ulubione"));
            foreach (TreeNode tn in ulubione.Nodes)
                ZapiszWezel(doc.DocumentElement, tn);
            doc.Save(PlikUlubionych());
        }

        static void ZapiszWezel(XmlElement rodzic, TreeNode tn)
        {
            XmlElement e = rodzic.OwnerDocument.CreateElement("Wezel");
            string[] wartosci = { tn.Name, tn.Text, (string)tn.Tag, tn.SelectedImageKey, tn.ImageKey };
            // A missing attribute stands for null (folders have no Tag).
            for (int i = 0; i < Wlasciwosci.Length; i++)
                if (wartosci[i] != null)
                    e.SetAttribute(Wlasciwosci[i], wartosci[i]);
            rodzic.AppendChild(e);
            foreach (TreeNode dziecko in tn.Nodes)
                ZapiszWezel(e, dziecko);
        }

        /// <summary>
        /// The saved tree as one node, which the caller adds to the favourites tree: its saved
        /// root, or, when several roots were saved, a new folder holding them. Null when nothing
        /// is saved.
        /// </summary>
        public TreeNode OdczytUlubionych()
        {
            string plik = PlikUlubionych();
            if (!File.Exists(plik))
                return null;
            XmlDocument doc = new XmlDocument();
            doc.Load(plik);
            List<TreeNode> korzenie = new List<TreeNode>();
            foreach (XmlNode e in doc.DocumentElement.ChildNodes)
                if (e is XmlElement)
                    korzenie.Add(CzytajWezel((XmlElement)e));
            if (korzenie.Count == 0)
                return null;
            if (korzenie.Count == 1)
                return korzenie[0];
            TreeNode folder = new TreeNode("Garbelio");
            folder.Name = "[" + DateTime.Now.ToString() + "|" + DateTime.Now.Ticks.ToString() + "]";
            folder.Nodes.AddRange(korzenie.ToArray());
            return folder;
        }

        static TreeNode CzytajWezel(XmlElement e)
        {
            string[] w = new string[Wlasciwosci.Length];
            for (int i = 0; i < w.Length; i++)
                w[i] = e.HasAttribute(Wlasciwosci[i]) ? e.GetAttribute(Wlasciwosci[i]) : null;
            TreeNode tn = new TreeNode(w[1]);
            tn.Name = w[0];
            tn.Tag = w[2];
            tn.SelectedImageKey = w[3];
            tn.ImageKey = w[4];
            foreach (XmlNode d in e.ChildNodes)
                if (d is XmlElement)
                    tn.Nodes.Add(CzytajWezel((XmlElement)d));
            return tn;
        }
    }
}
