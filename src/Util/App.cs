/*
 * Exposes app settings, read fresh on each access, and string helpers for links, text previews and
 * removing scripts from HTML. The assembly attribute makes log4net configure itself from the XML
 * configuration.
 */
using System;
using System.Configuration;
using System.Text.RegularExpressions;

[assembly: log4net.Config.XmlConfigurator()]

namespace GaltaRia.Util
{
    public static class App
    {
        public static int MaxRecs
        {
            // A missing setting converts to 0, and a non-numeric one throws FormatException.
            get { return Convert.ToInt32(ConfigurationManager.AppSettings["MaxRecs"]); }
        }

        public static int MaxRssLen
        {
            get { return Convert.ToInt32(ConfigurationManager.AppSettings["MaxRssLen"]); }
        }

        public static string PollsHeading
        {
            get { return ConfigurationManager.AppSettings["PollsHeading"]; }
        }

        public static string ResourceFileSavePath
        {
            get { return ConfigurationManager.AppSettings["ResourceFileSavePath"]; }
        }

        // The URL-safe form of a category or tag name: its letters and digits, other runs as one '-'.
        public static string NormalizeLinkForRSS(string name)
        {
            // For example, " Arts & Culture!" becomes "-Arts-Culture-", and the trim leaves
            // "Arts-Culture".
            return Regex.Replace(name, "[^A-Za-z0-9]+", "-").Trim('-');
        }

        public static string GetPreviewContent(string html, int length)
        {
            string text = Regex.Replace(html, "<[^>]*>", "").Trim();
            // Tags are stripped before cutting, so "<p>Hello world</p>" with a length of 5 gives
            // "Hello"; a negative length gives "".
            return text.Length > length ? text.Substring(0, Math.Max(length, 0)) : text;
        }

        public static string CleanHtml(string html)
        {
            // Singleline lets a script body span lines, and the lazy match stops at the first
            // closing tag, so text between two scripts remains; self-closing script tags are
            // removed too.
            return Regex.Replace(html, @"<script\b[^>]*?(/>|>.*?</script\s*>)", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }
    }
}
