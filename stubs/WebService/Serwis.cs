// Stand-in for the web service (its part of the stand-in program): answers /as/ requests (login,
// getdicts, sync, mail, dl and the objects' drawing files under /as/pliki/) for the one account
// given by --login and --password, from the data folder given by --data, read anew at each
// request. Replies are the XML the program's XMLClass and NetConnection read.
//
// The data folder (UTF-8 text, one "key=value" a line; dates yyyy-MM-dd HH:mm:ss):
//   slowniki.txt   the dictionaries:  jezyk=langid;name;abbr;priority
//                                     typ=typeid;typename;renderable;externals
//                                     typpliku=objid;extension;cad;langid:name;...
//                                     typrysunku=objid;apiname;langid:name;...
//                                     platforma=platformid;apiname;langid:name;...
//                                     wersja=versionid;platformid;apiname
//   poczta.txt     the account's messages, one a line: date;read (1) or unread (0);subject
//   obiekty/<objid>/obiekt.txt   one object: typ, priorytet, utworzony, zmieniony, usuniety (when
//                  deleted), korzen=1 (the user library's root), and repeated:
//                  wezel=nodeid;parentid;priority  napis=langid;field;value  link=objid;priority
//                  rysunek=drawingtypeid;platformversionid;filetypeid;filename[;full;thumb]
//                  The object's files lie beside it: filename (sent by dl), full and thumb.
// /as/sync sends the objects changed or deleted after the posted date (a deleted one with its
// data only) and, first, the root, with its contents only when it changed.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Xml.Linq;

namespace WebService
{
    public static class Serwis
    {
        const string FormatDaty = "yyyy-MM-dd HH:mm:ss";
        static readonly HashSet<string> sesje = new HashSet<string>();
        static readonly HashSet<string> tokeny = new HashSet<string>();

        /// <summary>The reply to one request, or null for an unknown path.</summary>
        public static byte[] Odpowiedz(Dictionary<string, string> opcje, string sciezka, NameValueCollection zapytanie, string tresc)
        {
            NameValueCollection post = HttpUtility.ParseQueryString(tresc);
            string dane;
            opcje.TryGetValue("data", out dane);
            switch (sciezka)
            {
                case "/as/login":
                    return Xml(Logowanie(opcje, post["login"], post["pass"]));
                case "/as/getdicts":
                    return Xml(Slowniki(dane));
                case "/as/sync":
                    return Sesja(post["sessId"]) ? Xml(Zmiany(dane, Data(post["date"]))) : Xml(Odmowa());
                case "/as/mail":
                    return Sesja(post["sessId"]) ? Xml(Poczta(dane, Data(post["date"]))) : Xml(Odmowa());
                case "/as/dl":
                    return Pobranie(dane, zapytanie["token"], zapytanie["objId"]);
            }
            if (sciezka.StartsWith("/as/pliki/"))
            {
                string[] czesci = sciezka.Substring("/as/pliki/".Length).Split('/');
                return czesci.Length == 2 ? Plik(dane, czesci[0], Uri.UnescapeDataString(czesci[1])) : null;
            }
            return null;
        }

        static byte[] Xml(XElement e)
        {
            return Encoding.UTF8.GetBytes(e.ToString(SaveOptions.DisableFormatting));
        }

        static XElement Odmowa()
        {
            return new XElement("response", new XElement("result", -1));
        }

        /// <summary>1 with a new session for the account; -2 login or password missing; -3 another
        /// login; -1 a wrong password (sent as the MD5 of the password).</summary>
        static XElement Logowanie(Dictionary<string, string> opcje, string login, string md5)
        {
            string konto, haslo;
            opcje.TryGetValue("login", out konto);
            opcje.TryGetValue("password", out haslo);
            int wynik;
            if (string.IsNullOrEmpty(login) || string.IsNullOrEmpty(md5))
                wynik = -2;
            else if (konto == null || login != konto)
                wynik = -3;
            else if (haslo == null || md5 != MD5(haslo))
                wynik = -1;
            else
                wynik = 1;
            XElement odp = new XElement("response", new XElement("result", wynik));
            if (wynik == 1)
            {
                string sessId = Guid.NewGuid().ToString("N");
                lock (sesje)
                    sesje.Add(sessId);
                odp.Add(new XElement("name", login), new XElement("sessId", sessId));
            }
            return odp;
        }

        static string MD5(string tekst)
        {
            using (MD5 md5 = System.Security.Cryptography.MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.Default.GetBytes(tekst)).Select(b => b.ToString("x2")));
        }

        static bool Sesja(string sessId)
        {
            lock (sesje)
                return sessId != null && sesje.Contains(sessId);
        }

        /// <summary>The posted date as the program writes it (its culture's format), or the
        /// earliest date when there is none.</summary>
        static DateTime Data(string tekst)
        {
            DateTime d;
            if (DateTime.TryParse(tekst, CultureInfo.CurrentCulture, DateTimeStyles.None, out d)
                || DateTime.TryParse(tekst, CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                return d;
            return DateTime.MinValue;
        }

        static string Teraz()
        {
            return DateTime.Now.ToString(FormatDaty, CultureInfo.InvariantCulture);
        }

        /// <summary>The lines of a data file as (key, fields) pairs.</summary>
        static List<KeyValuePair<string, string>> Wpisy(string plik)
        {
            List<KeyValuePair<string, string>> wpisy = new List<KeyValuePair<string, string>>();
            if (File.Exists(plik))
                foreach (string linia in File.ReadAllLines(plik, Encoding.UTF8))
                {
                    int i = linia.IndexOf('=');
                    if (i > 0 && !linia.StartsWith("#"))
                        wpisy.Add(new KeyValuePair<string, string>(linia.Substring(0, i).Trim(), linia.Substring(i + 1)));
                }
            return wpisy;
        }

        static IEnumerable<string[]> Pola(List<KeyValuePair<string, string>> wpisy, string klucz, int ile)
        {
            return wpisy.Where(w => w.Key == klucz).Select(w => w.Value.Split(new[] { ';' }, ile));
        }

        /// <summary>Language id to abbreviation, from the dictionaries.</summary>
        static Dictionary<string, string> Jezyki(string dane)
        {
            return Pola(Wpisy(Path.Combine(dane, "slowniki.txt")), "jezyk", 4).ToDictionary(p => p[0], p => p[2]);
        }

        /// <summary>Names given as langid:name after the fixed fields, as the elements named e.</summary>
        static IEnumerable<XElement> Nazwy(string e, string[] pola, int od, Dictionary<string, string> jezyki)
        {
            for (int i = od; i < pola.Length; i++)
            {
                string[] n = pola[i].Split(new[] { ':' }, 2);
                if (n.Length == 2)
                    yield return new XElement(e, new XElement("value", n[1]), new XElement("langid", n[0]),
                        new XElement("lang", jezyki.ContainsKey(n[0]) ? jezyki[n[0]] : ""));
            }
        }

        static XElement Slowniki(string dane)
        {
            List<KeyValuePair<string, string>> s = Wpisy(Path.Combine(dane, "slowniki.txt"));
            Dictionary<string, string> jezyki = Jezyki(dane);
            return new XElement("response",
                new XElement("langs", Pola(s, "jezyk", 4).Select(p => new XElement("lang",
                    new XElement("langid", p[0]), new XElement("name", p[1]), new XElement("abbr", p[2]), new XElement("priority", p[3])))),
                new XElement("types", Pola(s, "typ", 4).Select(p => new XElement("type",
                    new XElement("typeid", p[0]), new XElement("typename", p[1]), new XElement("renderable", p[2]), new XElement("externals", p[3])))),
                new XElement("drawingPlatforms", Pola(s, "platforma", int.MaxValue).Select(p => new XElement("platform",
                    new XElement("platformid", p[0]), new XElement("apiname", p[1]), Nazwy("platformString", p, 2, jezyki),
                    Pola(s, "wersja", 3).Where(w => w[1] == p[0]).Select(w => new XElement("version",
                        new XElement("versionid", w[0]), new XElement("apiname", w[2])))))),
                new XElement("drawingTypes", Pola(s, "typrysunku", int.MaxValue).Select(p => new XElement("drawingType",
                    new XElement("objid", p[0]), new XElement("apiname", p[1]), Nazwy("drawingTypeString", p, 2, jezyki)))),
                new XElement("fileTypes", Pola(s, "typpliku", int.MaxValue).Select(p => new XElement("fileType",
                    new XElement("objid", p[0]), new XElement("extension", p[1]), new XElement("cad", p[2]), Nazwy("fileTypeString", p, 3, jezyki)))));
        }

        static DateTime? DataObiektu(List<KeyValuePair<string, string>> o, string klucz)
        {
            string tekst = o.Where(w => w.Key == klucz).Select(w => w.Value.Trim()).FirstOrDefault();
            return string.IsNullOrEmpty(tekst) ? (DateTime?)null : DateTime.ParseExact(tekst, FormatDaty, CultureInfo.InvariantCulture);
        }

        static string Pole(List<KeyValuePair<string, string>> o, string klucz, string domyslne)
        {
            return o.Where(w => w.Key == klucz).Select(w => w.Value.Trim()).DefaultIfEmpty(domyslne).First();
        }

        /// <summary>The sync reply: a new download token, the service's time, the root and the
        /// objects changed after the date.</summary>
        static XElement Zmiany(string dane, DateTime od)
        {
            string token = Guid.NewGuid().ToString("N");
            lock (tokeny)
                tokeny.Add(token);
            Dictionary<string, string> jezyki = Jezyki(dane);
            Dictionary<string, string> typy = Pola(Wpisy(Path.Combine(dane, "slowniki.txt")), "typ", 4).ToDictionary(p => p[0], p => p[1]);
            XElement odp = new XElement("response", new XElement("token", token), new XElement("currentDate", Teraz()));
            XElement obiekty = new XElement("objects");
            string katalog = Path.Combine(dane, "obiekty");
            foreach (string folder in Directory.Exists(katalog) ? Directory.GetDirectories(katalog).OrderBy(f => f) : Enumerable.Empty<string>())
            {
                List<KeyValuePair<string, string>> o = Wpisy(Path.Combine(folder, "obiekt.txt"));
                string objid = Path.GetFileName(folder);
                DateTime? zmieniony = DataObiektu(o, "zmieniony");
                DateTime? usuniety = DataObiektu(o, "usuniety");
                bool zmiana = zmieniony > od || usuniety > od;
                bool korzen = Pole(o, "korzen", "0") == "1";
                if (!zmiana && !korzen)
                    continue;
                string typ = Pole(o, "typ", "0");
                XElement rekord = new XElement(korzen ? "root" : "object", new XElement("data",
                    new XElement("objid", objid), new XElement("typeid", typ), new XElement("priority", Pole(o, "priorytet", "0")),
                    new XElement("class", typy.ContainsKey(typ) ? typy[typ] : ""),
                    new XElement("created", Pole(o, "utworzony", "")), new XElement("updated", Pole(o, "zmieniony", "")),
                    new XElement("deleted", Pole(o, "usuniety", ""))));
                if (zmiana && usuniety == null)
                {
                    rekord.Add(new XElement("strings", Pola(o, "napis", 3).Select(p => new XElement("item",
                        new XElement("field", p[1]), new XElement("value", p[2]), new XElement("langid", p[0]),
                        new XElement("lang", jezyki.ContainsKey(p[0]) ? jezyki[p[0]] : "")))));
                    rekord.Add(new XElement("nodes", Pola(o, "wezel", 3).Select(p => new XElement("node",
                        new XElement("nodeid", p[0]), new XElement("parentid", p[1]), new XElement("priority", p[2])))));
                    rekord.Add(new XElement("links", Pola(o, "link", 2).Select(p => new XElement("linkedTo",
                        new XElement("objid", p[0]), new XElement("priority", p[1])))));
                    rekord.Add(new XElement("drawings", Pola(o, "rysunek", 6).Select(p => new XElement("drawing",
                        new XElement("drawingtypeid", p[0]), new XElement("platformversionid", p[1]), new XElement("filetypeid", p[2]),
                        new XElement("filename", p[3]),
                        p.Length > 5 ? new[] { new XElement("full", "as/pliki/" + objid + "/" + p[4]), new XElement("thumb", "as/pliki/" + objid + "/" + p[5]) } : null))));
                }
                if (korzen)
                    odp.Add(rekord);
                else
                    obiekty.Add(rekord);
            }
            odp.Add(obiekty);
            return odp;
        }

        /// <summary>All and unread messages now, then as they were at the posted date.</summary>
        static XElement Poczta(string dane, DateTime od)
        {
            string plik = Path.Combine(dane, "poczta.txt");
            List<string[]> listy = (File.Exists(plik) ? File.ReadAllLines(plik, Encoding.UTF8) : new string[0])
                .Where(l => l.Trim().Length > 0).Select(l => l.Split(new[] { ';' }, 3)).ToList();
            List<string[]> wczesniej = listy.Where(l => DateTime.ParseExact(l[0], FormatDaty, CultureInfo.InvariantCulture) <= od).ToList();
            return new XElement("response",
                new XElement("all", listy.Count), new XElement("unread", listy.Count(l => l[1] == "0")),
                new XElement("last", new XElement("all", wczesniej.Count), new XElement("unread", wczesniej.Count(l => l[1] == "0"))),
                new XElement("currentDate", Teraz()));
        }

        /// <summary>The object's file (its first drawing's filename), for a token a sync handed out.</summary>
        static byte[] Pobranie(string dane, string token, string objId)
        {
            lock (tokeny)
                if (token == null || !tokeny.Contains(token))
                    return null;
            int id;
            if (!int.TryParse(objId, out id))
                return null;
            string[] rysunek = Pola(Wpisy(Path.Combine(dane, "obiekty", id.ToString(), "obiekt.txt")), "rysunek", 6).FirstOrDefault();
            return rysunek == null ? null : Plik(dane, id.ToString(), rysunek[3]);
        }

        /// <summary>A file lying in an object's folder; nothing outside it.</summary>
        static byte[] Plik(string dane, string objid, string nazwa)
        {
            int id;
            if (!int.TryParse(objid, out id) || nazwa != Path.GetFileName(nazwa) || nazwa == "obiekt.txt")
                return null;
            string plik = Path.Combine(dane, "obiekty", id.ToString(), nazwa);
            return File.Exists(plik) ? File.ReadAllBytes(plik) : null;
        }
    }
}
