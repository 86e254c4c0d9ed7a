using System.Net;

namespace Pub
{
    public class Function
    {
        public static string GetHttpData(string url)
        {
            WebClient wc = new WebClient();
            return wc.DownloadString(url);
        }
    }
}
