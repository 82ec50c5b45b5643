// Stand-in for the update service (its part of the stand-in program): answers update.php.
using System.Collections.Generic;
using System.Collections.Specialized;

namespace WebService
{
    public static class Aktualizacje
    {
        /// <summary>The reply to update.php, or null when there is nothing to answer.</summary>
        public static byte[] Odpowiedz(Dictionary<string, string> opcje, NameValueCollection zapytanie)
        {
            return null;
        }
    }
}
