/*
 * Keeps one data object per open AutoCAD drawing. DocData.Current looks up the active document in
 * a static Hashtable and, on the first request for that document, builds an entry through the
 * CreateFunction delegate that a derived class supplies. MyDocData registers its factory in its
 * static constructor and stores the active window's caption. Entries are removed when AutoCAD
 * raises DocumentToBeDestroyed.
 */
using System.Collections;
using Autodesk.AutoCAD.ApplicationServices;

namespace Autodesk.AutoCAD.Samples.DockingPalette { 
    abstract class DocData
    {
        static Hashtable m_docDataMap;
        protected static CreateFunctionType CreateFunction;

        private static void DocumentManager_DocumentToBeDestroyed(object sender,
                                                        DocumentCollectionEventArgs e)
        {
            m_docDataMap.Remove(e.Document);
        }

        public static DocData Current
        {
            get
            {
                // The map and the destroy handler are set up together on the first read of
                // Current, so the handler is attached once.
                if (m_docDataMap == null)
                    {
                    m_docDataMap = new Hashtable();
                    Application.DocumentManager.DocumentToBeDestroyed += new DocumentCollectionEventHandler(DocumentManager_DocumentToBeDestroyed);
                }

                Document doc = Application.DocumentManager.MdiActiveDocument;
                // Reading MyDocData.Current first runs MyDocData's static constructor, which
                // assigns CreateFunction before this call needs it.
                if (!m_docDataMap.ContainsKey(doc))
                    m_docDataMap.Add(doc, CreateFunction());
                return (DocData)m_docDataMap[doc];
            }
        }

        protected delegate DocData CreateFunctionType();
    }

    class MyDocData : DocData
    {
        string m_stuff;
        static MyDocData()
        {
            System.Windows.Forms.MessageBox.Show("2");
            CreateFunction = new CreateFunctionType(Create);
            System.Windows.Forms.MessageBox.Show("3");
        }

        public MyDocData()
        {
            m_stuff = Application.DocumentManager.MdiActiveDocument.Window.Text;
        }
        protected static DocData Create()
        {
            System.Windows.Forms.MessageBox.Show("1");
            return new MyDocData();
        }
        public string Stuff
        {
            get { return m_stuff; }
            set { m_stuff = value; }
        }

        public static new MyDocData Current
        {
            get { return (MyDocData)DocData.Current; }
        }
    }
}
