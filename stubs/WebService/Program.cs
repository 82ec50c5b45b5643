// Stand-in for the program's web service (login, dictionaries, sync, mail, downloads under
// /as/) and its update service (/pf/update.php), which can't be had here. It listens on
// 127.0.0.1 only; the program is pointed at it by ProgramConfig\ServiceAddress.
//   mono WebService.exe --port 8080 --data <folder> --login <login> --password <password> [--update <file>]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace WebService
{
    public class Program
    {
        public static void Main(string[] args)
        {
            Dictionary<string, string> opcje = Opcje(args);
            Serwer serwer = new Serwer(opcje);
            serwer.Start();
            Console.WriteLine("Listening on " + serwer.Adres);
            Console.ReadLine();
            serwer.Stop();
        }

        public static Dictionary<string, string> Opcje(string[] args)
        {
            Dictionary<string, string> opcje = new Dictionary<string, string>();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                opcje[args[i].TrimStart('-')] = args[i + 1];
            }
            return opcje;
        }
    }

    /// <summary>
    /// The listener: each request goes to the part that answers its path.
    /// </summary>
    public class Serwer
    {
        readonly HttpListener listener = new HttpListener();
        readonly Dictionary<string, string> opcje;
        public readonly string Adres;

        public Serwer(Dictionary<string, string> opcje)
        {
            this.opcje = opcje;
            string port;
            if (!opcje.TryGetValue("port", out port))
            {
                port = "8080";
            }
            Adres = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(Adres);
        }

        public void Start()
        {
            listener.Start();
            listener.BeginGetContext(Obsluz, null);
        }

        public void Stop()
        {
            listener.Stop();
            listener.Close();
        }

        void Obsluz(IAsyncResult wynik)
        {
            HttpListenerContext ctx;
            try
            {
                ctx = listener.EndGetContext(wynik);
                listener.BeginGetContext(Obsluz, null);
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                string tresc;
                using (StreamReader r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                {
                    tresc = r.ReadToEnd();
                }
                string sciezka = ctx.Request.Url.AbsolutePath;
                byte[] odpowiedz = null;
                if (sciezka.StartsWith("/as/"))
                {
                    odpowiedz = Serwis.Odpowiedz(opcje, sciezka, ctx.Request.QueryString, tresc);
                }
                else if (sciezka == "/pf/update.php")
                {
                    odpowiedz = Aktualizacje.Odpowiedz(opcje, ctx.Request.QueryString);
                }
                if (odpowiedz == null)
                {
                    ctx.Response.StatusCode = 404;
                    odpowiedz = new byte[0];
                }
                ctx.Response.ContentLength64 = odpowiedz.Length;
                ctx.Response.OutputStream.Write(odpowiedz, 0, odpowiedz.Length);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                ctx.Response.StatusCode = 500;
            }
            ctx.Response.Close();
        }
    }
}
