using System;
using System.Threading;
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
            while (!_shouldStop)
            {
                try
                {
                    Synchronizacja sync = new Synchronizacja(poczta.tekstopisow);
                    if (sync.CheckMail())
                    {
                        bladPokazany = false;
                        DB_Mail mail = sync.mail_Info;
                        if (mail.allUnread > 0 && mail.allUnread != pokazane)
                        {
                            int nowe = mail.allUnread - mail.last_Unread;
                            poczta.ikona.BalloonTipTitle = poczta.tekstopisow.poczta_Masz_nowe_wiadomości.Replace("$", Math.Max(nowe, 0).ToString());
                            poczta.ikona.BalloonTipText = poczta.tekstopisow.poczta_Masz_nieprzeczytanych_wiadomości.Replace("$", mail.allUnread.ToString())
                                + "\n" + poczta.tekstopisow.poczta_Kliknij_tu_aby_przejść_do_serwisu_wwwarchispacepl;
                            poczta.ikona.BalloonTipIcon = ToolTipIcon.Info;
                            poczta.ikona.ShowBalloonTip(10000);
                        }
                        pokazane = mail.allUnread;
                    }
                    else if (!bladPokazany && !string.IsNullOrEmpty(sync.userAcc_mail.login))
                    {
                        // A stored login that the service does not accept is reported once.
                        bladPokazany = true;
                        poczta.ikona.BalloonTipTitle = "SYMEZA Archispace Assistant";
                        poczta.ikona.BalloonTipText = poczta.tekstopisow.poczta_Dostęp_do_poczty_w_serwisie_Archispace_jest_niemożliwy.Replace("\\n", "\n");
                        poczta.ikona.BalloonTipIcon = ToolTipIcon.Warning;
                        poczta.ikona.ShowBalloonTip(10000);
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
