using System;
using System.Threading;
using System.Windows.Forms;
using MidaNo;

namespace PanelControl
{
    /// <summary>
    /// What the mail worker thread is given: the tray icon for the notice and the texts. It is
    /// made on the window's thread, whose context shows the balloon (a window of its own).
    /// </summary>
    public class Thread_Poczta
    {
        public NotifyIcon ikona;
        public Multilangue tekstopisow;
        public SynchronizationContext watekOkna = SynchronizationContext.Current;

        public void PokazDymek(string tytul, string tekst, ToolTipIcon ikonaDymka)
        {
            SendOrPostCallback pokaz = delegate
            {
                ikona.BalloonTipTitle = tytul;
                ikona.BalloonTipText = tekst;
                ikona.BalloonTipIcon = ikonaDymka;
                ikona.ShowBalloonTip(10000);
            };
            if (watekOkna != null)
                watekOkna.Post(pokaz, null);
            else
                pokaz(null);
        }
    }

    /// <summary>
    /// The background mail check: at start and then every ten minutes it asks the web service
    /// for unread messages with the stored login and shows the count in a balloon on the tray
    /// icon. It runs until RequestStop, which it notices within a fraction of a second.
    /// </summary>
    public class Worker
    {
        public static int OdstepSprawdzania = 10 * 60 * 1000;
        private static volatile bool _shouldStop;

        public static void DoWork(object data)
        {
            Thread_Poczta poczta = (Thread_Poczta)data;
            int pokazane = -1;
            bool bladPokazany = false;
            // Kept from one check to the next: each check posts the date the last reply gave.
            DB_Mail mail = new DB_Mail();
            while (!_shouldStop)
            {
                try
                {
                    Synchronizacja sync = new Synchronizacja(poczta.tekstopisow);
                    sync.mail_Info = mail;
                    if (sync.CheckMail())
                    {
                        bladPokazany = false;
                        if (mail.allUnread > 0 && mail.allUnread != pokazane)
                        {
                            int nowe = mail.allUnread - mail.last_Unread;
                            poczta.PokazDymek(poczta.tekstopisow.poczta_Masz_nowe_wiadomości.Replace("$", Math.Max(nowe, 0).ToString()),
                                poczta.tekstopisow.poczta_Masz_nieprzeczytanych_wiadomości.Replace("$", mail.allUnread.ToString())
                                + "\n" + poczta.tekstopisow.poczta_Kliknij_tu_aby_przejść_do_serwisu_wwwarchispacepl, ToolTipIcon.Info);
                        }
                        pokazane = mail.allUnread;
                    }
                    else if (!bladPokazany && !string.IsNullOrEmpty(sync.userAcc_mail.login))
                    {
                        // A stored login that the service does not accept is reported once.
                        bladPokazany = true;
                        poczta.PokazDymek("SYMEZA Archispace Assistant",
                            poczta.tekstopisow.poczta_Dostęp_do_poczty_w_serwisie_Archispace_jest_niemożliwy.Replace("\\n", "\n"), ToolTipIcon.Warning);
                    }
                }
                catch
                {
                }
                for (int czas = 0; czas < OdstepSprawdzania && !_shouldStop; czas += 200)
                {
                    Thread.Sleep(200);
                }
            }
        }

        public static void RequestStop()
        {
            _shouldStop = true;
        }

        public static void ResetStopFlag()
        {
            _shouldStop = false;
        }
    }
}
