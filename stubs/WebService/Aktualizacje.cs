// Stand-in for the update service (its part of the stand-in program): answers update.php.
// The data file (option --update) holds one block of "key:value" lines per application
// (appid, appname, vernumber, verdate, url, web), blocks separated by a blank line, e.g.
//   appid:AA
//   vernumber:101
// The reply is the block whose appid is the request's app, in CRLF lines; versions are not compared here
// (the program decides). The file is read on each request, so it can be changed while running.
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Text;

namespace WebService
{
    public static class Aktualizacje
    {
        /// <summary>The reply to update.php, or null when there is nothing to answer.</summary>
        public static byte[] Odpowiedz(Dictionary<string, string> opcje, NameValueCollection zapytanie)
        {
            string plik;
            if (!opcje.TryGetValue("update", out plik) || !File.Exists(plik))
            {
                return null;
            }
            List<string> blok = new List<string>();
            foreach (string linia in File.ReadAllLines(plik, Encoding.UTF8))
            {
                if (linia.Trim().Length > 0)
                {
                    blok.Add(linia.Trim());
                    continue;
                }
                if (blok.Contains("appid:" + zapytanie["app"]))
                {
                    break;
                }
                blok.Clear();
            }
            if (!blok.Contains("appid:" + zapytanie["app"]))
            {
                return null;
            }
            return Encoding.UTF8.GetBytes(string.Join("\r\n", blok) + "\r\n");
        }
    }
}
