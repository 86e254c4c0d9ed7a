using System;
using System.Net;
using System.Text.RegularExpressions;

namespace Pub
{
    public class Function
    {
        // Loopback, private, link-local and shared addresses.
        static Regex local = new Regex(@"^(::ffff:)?(0|10|127|169\.254|172\.(1[6-9]|2\d|3[01])|192\.168|100\.(6[4-9]|[7-9]\d|1[01]\d|12[0-7]))\.|^(::1?|f[c-f]..:.*)$");

        // Only public http and https hosts, or the host:port in GETHTML_ALLOWED_HOST.
        public static string GetHttpData(string url)
        {
            Uri uri = new Uri(url);
            if (uri.Scheme != "http" && uri.Scheme != "https" || uri.Authority != Environment.GetEnvironmentVariable("GETHTML_ALLOWED_HOST")
                && Array.Exists(Dns.GetHostAddresses(uri.DnsSafeHost), a => local.IsMatch(a.ToString())))
                throw new ArgumentException("Not a public address: " + url);
            return new WebClient().DownloadString(uri);
        }
    }
}
