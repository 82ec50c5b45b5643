using System;
using MidaNo;

namespace PanelControl
{
    /// <summary>
    /// Talks to the web service: login, and posting a request.
    /// </summary>
    public class NetConnection
    {
        public void LoginOnService(string login, string pass, ref UserAccout userAcc)
        {
            throw new NotImplementedException();
        }

        public static string SendData(string url, string postData)
        {
            throw new NotImplementedException();
        }
    }
}
