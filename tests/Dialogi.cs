using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Answers the program's modal dialogs (message boxes and forms) while a test runs, as a user
    /// clicking one button would, and records what each said.
    /// </summary>
    class Dialogi : IDisposable
    {
        public readonly List<string> Teksty = new List<string>();
        public DialogResult Odpowiedz = DialogResult.OK;
        /// <summary>Called with each dialog before it is answered (to fill it in).</summary>
        public Action<Form> Wypelnij;
        readonly Timer timer = new Timer();

        public Dialogi()
        {
            timer.Interval = 50;
            timer.Tick += delegate { Odpowiedz_na_otwarte(); };
            timer.Start();
        }

        void Odpowiedz_na_otwarte()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!f.Modal || !f.IsHandleCreated || f.Tag == (object)this)
                    continue;
                f.Tag = this;
                FieldInfo msg = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                Teksty.Add(msg != null ? (string)msg.GetValue(f) : f.Text + ": " + string.Join(" ", Etykiety(f)));
                // A dialog shown by another thread (the update check) is answered on its thread.
                MethodInvoker odpowiedz = delegate
                {
                    try
                    {
                        if (Wypelnij != null)
                            Wypelnij(f);
                    }
                    catch (Exception e)
                    {
                        Teksty.Add(e.ToString());
                    }
                    f.DialogResult = Odpowiedz;
                };
                if (f.InvokeRequired)
                    f.BeginInvoke(odpowiedz);
                else
                    odpowiedz();
            }
        }

        static IEnumerable<string> Etykiety(Control c)
        {
            foreach (Control d in c.Controls)
            {
                if (d is Label)
                    yield return d.Text;
                foreach (string s in Etykiety(d))
                    yield return s;
            }
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
