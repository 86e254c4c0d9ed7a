/*
 * Builds a YouTube results-page query from the first command-line argument, then prints the video
 * paths and the titles scraped from that page. Main forms the URL and passes it to GetLinks and
 * then GetNames. Each of these downloads the page on its own, matches HTML fragments with a
 * regular expression and writes every extracted value to the console. Each retries the download up
 * to three times while nothing matches.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;



namespace GetHTML
{
    class Program
    {
        static void Main(string[] args)
        {
            // Used as the query when no argument is given; any argument after the first is
            // ignored.
            string search = "no";
            if(args.Length != 0 )
            {
                search = args[0];
            }
            Console.WriteLine(search);


            // When the environment variable is set, it replaces the default base URL.
            string site = Environment.GetEnvironmentVariable("YOUTUBE_SEARCH_URL") ?? "https://www.youtube.com/results?search_query=";
            // Escaping turns spaces into %20, which are then written as plus signs, so "cat
            // videos" becomes "cat+videos".
            search = Uri.EscapeDataString(search).Replace("%20", "+");
            string fullLink = site + search;

            GetLinks(fullLink);
            GetNames(fullLink);
        }

        private static string GetLinks(string fullLink)
        {
            int found = 0;
            int tries = 0;
            // Downloads at most three times and stops after the first attempt that yields any
            // match.
            while (found == 0 && tries++ < 3)
            {
                WebClient wc = new WebClient();
                string sourceCode = wc.DownloadString(fullLink);

                Regex pattern = new Regex(@"href=""/watch?.*"" class=""yt-uix", RegexOptions.IgnoreCase);
                MatchCollection addresses = pattern.Matches(sourceCode);


                foreach (Match address in addresses)
                {
                    String s = address.Value;
                    // Keeps the text between the first two quotes, so href="/watch?v=abc"
                    // class="yt-uix gives /watch?v=abc.
                    s = s.Substring(s.IndexOf('"') + 1);
                    s = s.Substring(0, s.IndexOf('"'));
                    Console.WriteLine(s);
                    found++;
                }
            }



            return "";
        }

        private static string GetNames(string fullLink)
        {
            int found = 0;
            int tries = 0;
            while (found == 0 && tries++ < 3)
            {
                WebClient wc = new WebClient();
                string sourceCode = wc.DownloadString(fullLink);

                Regex pattern = new Regex(@"rel=""spf-prefetch"" dir="".*</a>", RegexOptions.IgnoreCase);
                MatchCollection names = pattern.Matches(sourceCode);


                foreach (Match name in names)
                {
                    String s = name.Value;
                    // Takes the text between the first > and the next <, which is the anchor's
                    // visible text.
                    s = s.Substring(s.IndexOf(">") + 1);
                    s = s.Substring(0, s.IndexOf("<"));
                    // &quot; is replaced with an apostrophe, not a double quote.
                    if(s.Contains("&quot;"))
                    {
                        s = s.Replace("&quot;", "'");
                    }
                    if (s.Contains("&amp;"))
                    {
                        s = s.Replace("&amp;", "&");
                    }
                    Console.WriteLine(s);
                    found++;
                }
            }



            return "";
        }




    }

}
