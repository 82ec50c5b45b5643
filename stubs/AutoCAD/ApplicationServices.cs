// Stand-in for AutoCAD's application services (AutoCAD itself can't be had here).
// One document is open; each command string it is sent and each message written to its
// command line is recorded and printed, so a run shows what the calling code computed.
using System;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public static class Application
    {
        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();

        /// <summary>The COM application object (Autodesk.AutoCAD.Interop.AcadApplication).</summary>
        public static object AcadApplication { get; } = new Interop.AcadApplication();

        public static Dictionary<string, object> SystemVariables { get; } = new Dictionary<string, object>();

        public static void SetSystemVariable(string name, object value)
        {
            SystemVariables[name] = value;
        }

        public static void UpdateScreen()
        {
        }
    }

    public delegate void DocumentCollectionEventHandler(object sender, DocumentCollectionEventArgs e);

    public class DocumentCollectionEventArgs : EventArgs
    {
        public DocumentCollectionEventArgs(Document document)
        {
            Document = document;
        }

        public Document Document { get; }
    }

    public class DocumentCollection
    {
        public Document MdiActiveDocument { get; set; } = new Document("Drawing1.dwg");

        public event DocumentCollectionEventHandler DocumentToBeDestroyed;
    }

    public class Document
    {
        public Document(string name)
        {
            Window = new DocumentWindow { Text = name };
            Editor = new EditorInput.Editor();
        }

        public DocumentWindow Window { get; }

        public EditorInput.Editor Editor { get; }

        /// <summary>Every command string sent, in order.</summary>
        public List<string> SentCommands { get; } = new List<string>();

        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand)
        {
            SentCommands.Add(command);
            Console.WriteLine("[AutoCAD] command: " + command.Replace("\u001b", "<ESC>").Replace("\r", "<ENTER>"));
        }
    }

    public class DocumentWindow
    {
        public string Text { get; set; }
    }
}
