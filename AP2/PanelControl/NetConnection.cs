using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using MidaNo;

namespace PanelControl
{
    /// <summary>
    /// Talks to the web service: login, and posting a request.
    /// </summary>
    public class NetConnection
    {
        /// <summary>
        /// Logs in with the login and the password's MD5. The result code goes to userAcc.result:
        /// 1 logged in (name and sessId set), -2 login or password missing (nothing is sent), -1 or
        /// -3 refused by the service, 0 no reply. The login is kept in userAcc whatever the result.
        /// </summary>
        public void LoginOnService(string login, string pass, ref UserAccout userAcc)
        {
            userAcc.login = login;
            userAcc.name = null;
            userAcc.sessId = null;
            if (string.IsNullOrEmpty(login) || string.IsNullOrEmpty(pass))
            {
                userAcc.result = -2;
                return;
            }
            userAcc.passwd = Synchronizacja.MD5(pass);
            string odpowiedz = SendData(Rejestr.AdresSerwisu("https://www.sync-service.example/as/login"),
                "login=" + Uri.EscapeDataString(login) + "&pass=" + userAcc.passwd);
            try
            {
                XmlDocument docXML = new XmlDocument();
                docXML.XmlResolver = null;
                docXML.LoadXml(odpowiedz);
                userAcc.result = Convert.ToInt32(docXML.GetElementsByTagName("result")[0].InnerText);
                if (userAcc.result == 1)
                {
                    userAcc.name = docXML.GetElementsByTagName("name")[0].InnerText;
                    userAcc.sessId = docXML.GetElementsByTagName("sessId")[0].InnerText;
                }
            }
            catch
            {
                // No reply, or one without a result: taken as no connection.
                userAcc.result = 0;
            }
        }

        /// <summary>
        /// Posts the form data to the address and returns the reply as text, or "" when there is
        /// no reply (the callers parse it inside their own try).
        /// </summary>
        public static string SendData(string url, string postData)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Proxy = null;
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                byte[] dane = Encoding.UTF8.GetBytes(postData);
                request.ContentLength = dane.Length;
                using (Stream s = request.GetRequestStream())
                {
                    s.Write(dane, 0, dane.Length);
                }
                using (WebResponse response = request.GetResponse())
                using (StreamReader r = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    return r.ReadToEnd();
                }
            }
            catch
            {
                return "";
            }
        }
    }
}
