// Stand-in for the web service (its part of the stand-in program): answers /as/ requests.
using System.Collections.Generic;
using System.Collections.Specialized;

namespace WebService
{
    public static class Serwis
    {
        /// <summary>The reply to one request, or null for an unknown path.</summary>
        public static byte[] Odpowiedz(Dictionary<string, string> opcje, string sciezka, NameValueCollection zapytanie, string tresc)
        {
            return null;
        }
    }
}
