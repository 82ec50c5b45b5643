using System;
using System.Windows.Forms;
using MidaNo;

namespace PanelControl
{
    /// <summary>
    /// What the mail worker thread is given: the tray icon for the notice and the texts.
    /// </summary>
    public class Thread_Poczta
    {
        public NotifyIcon ikona;
        public Multilangue tekstopisow;
    }

    /// <summary>
    /// The background mail check.
    /// </summary>
    public class Worker
    {
        public static void DoWork(object data)
        {
            throw new NotImplementedException();
        }

        public static void RequestStop()
        {
            throw new NotImplementedException();
        }

        public static void ResetStopFlag()
        {
            throw new NotImplementedException();
        }
    }
}
