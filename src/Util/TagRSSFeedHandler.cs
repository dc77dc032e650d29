/*
 * HTTP handler that serves an RSS 2.0 feed for one tag, taken from the last URL path segment with
 * ".ashx" removed. It matches the tag against HomeService's tag table by normalised name, ignoring
 * case. It then loads that tag's articles and writes channel metadata plus one item per article,
 * with an encoded image tag placed in front of each description. Errors are logged, and whatever
 * was built is still closed and written.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GaltaRia.Library;
using System.Text;

namespace GaltaRia.Util
{
    public class TagRSSFeedHandler : IHttpHandler
    {
        /// <summary>
        /// Returning false tells ASP.NET not to reuse an instance for later requests.
        /// </summary>
        public bool IsReusable
        {
            get { return false; }
        }

        public void ProcessRequest(HttpContext context)
        {
            string path = context.Request.Path;
            string[] segments = path.Split('/');
            // For example, a path ending in /campus-life.ashx gives "campus-life". The query
            // string is not part of Request.Path.
            string tag = segments[segments.Length - 1].Replace(".ashx", "").Trim();

            TagRSS(context, tag);
        }

        private static void TagRSS(HttpContext context, String tagName)
        {
            StringBuilder rss = new StringBuilder();

            rss.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?><rss version=\"2.0\">");
            rss.Append("<channel>");

            try
            {
                HomeService hs = new HomeService();
                // If no row matches, tagid stays 0 and tag stays blank. GetArticlesByTag is still
                // called with 0, and the channel title gets no tag name.
                int tagid = 0;
                string tag = "";

                DataTable dt = hs.GetRSSTags();

                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (tagName.ToLower() == App.NormalizeLinkForRSS(dt.Rows[i]["Tag"].ToString()).ToLower())
                        {
                            tag = dt.Rows[i]["Tag"].ToString();
                            tagid = Convert.ToInt32(dt.Rows[i]["TagID"]);
                            // The first matching row wins.
                            break;
                        }
                    }
                }

                DataTable dtContent = hs.GetArticlesByTag(tagid);

                string root = "http://" + context.Request.ServerVariables["HTTP_HOST"] + context.Request.ApplicationPath.ToLower()+"/";
                string detailurl = root + "NewsDetails.aspx?aid=";

                rss.AppendFormat("<title>Lakeview Colleges - {0}</title>", tag);
                rss.Append("<link>http://www.lakeview.example/news/</link> ");
                rss.Append("<description>Daily Updates from Lakeview Colleges</description>");
                rss.Append("<language>en-us</language>");
                // Both channel dates are the request time in the "R" (RFC 1123) format that RSS
                // uses.
                rss.AppendFormat("<pubDate>{0}</pubDate>", DateTime.Now.ToString("R"));
                rss.AppendFormat("<lastBuildDate>{0}</lastBuildDate>", DateTime.Now.ToString("R"));

                for (int i = 0; i < dtContent.Rows.Count; i++)
                {
                    // The img markup is HTML-encoded so it stays text inside the description
                    // element. Its encoded length is what gets subtracted from App.MaxRssLen.
                    string imgtag = HttpUtility.HtmlEncode(GetArticleImage(root, Convert.ToInt32(dtContent.Rows[i]["ArticleID"])));

                    //reducing available length to accomodate image vtag
                    string txt = App.GetPreviewContent(dtContent.Rows[i]["ArticleText"].ToString(), App.MaxRssLen - imgtag.Length);

                    //adding image to text
                    txt = imgtag + txt;

                    rss.Append("<item>");
                    rss.AppendFormat("<title>{0}</title>", HttpUtility.HtmlEncode(dtContent.Rows[i]["ArticleTitle"].ToString()));
                    rss.AppendFormat("<link>{0}</link>", HttpUtility.HtmlEncode(detailurl + dtContent.Rows[i]["ArticleID"].ToString()));
                    // The stored publish date is converted to a string, parsed again, and
                    // reformatted in RFC 1123 form.
                    rss.AppendFormat("<pubDate>{0}</pubDate>", DateTime.Parse(dtContent.Rows[i]["PublishBeginDate"].ToString()).ToString("R"));
                    rss.AppendFormat("<description>{0}</description>", txt);
                    rss.Append("</item>");
                }
            }
            catch (Exception e)
            {
                log4net.ILog logger = log4net.LogManager.GetLogger(typeof(TagRSSFeedHandler));
                logger.Error("ProcessRequest", e);
            }

            // Closed outside the try block, so the channel and rss elements are ended even after
            // an exception.
            rss.Append("</channel></rss>");

            context.Response.Write(rss.ToString());
        }

        /// <summary>
        /// Builds an RSS enclosure element. Absolute http or https URLs pass through unchanged, and
        /// other paths get the request host and App.ResourceFileSavePath in front. The MIME type
        /// comes from a case-sensitive .jpg, .gif or .png suffix, with image/jpeg for anything
        /// else. Blank input returns an empty string.
        /// </summary>
        private static string GetEnclosure(string root, string url)
        {
            if (url.Trim() == "")
            {
                return "";
            }

            string src = "", type = "";
            string server = "http://" + HttpContext.Current.Request.ServerVariables["HTTP_HOST"];

            if (url.StartsWith("http://") || url.StartsWith("https://"))
            {
                src = url;
            }
            else
            {
               src = server + App.ResourceFileSavePath + url;
            }

            if (url.EndsWith(".jpg"))
            {
                type = "image/jpeg";
            }
            else if (url.EndsWith(".gif"))
            {
                type = "image/gif";
            }
            else if (url.EndsWith(".png"))
            {
                type = "image/png";
            }
            else
            {
                type = "image/jpeg";  // fallback
            }

            return String.Format("<enclosure url=\"{0}\" type=\"{1}\" />", HttpUtility.HtmlEncode(src), type);
        }

        /// <summary>
        /// Returns an img element for the article's RSS resource, or an empty string when
        /// HomeService returns none. Relative paths get the request host and
        /// App.ResourceFileSavePath in front, the URL is attribute-encoded, and a trailing space
        /// separates the image from the preview text.
        /// </summary>
        private static string GetArticleImage(string root, int ArticleID)
        {
            HomeService hs = new HomeService();
            string img = hs.GetArticleResourceForRSS(ArticleID);

            string url = "";

            string server = "http://" + HttpContext.Current.Request.ServerVariables["HTTP_HOST"];

            if (img != "")
            {
                if (img.StartsWith("http://") || img.StartsWith("https://"))
                {
                    url = img;
                }
                else
                {
                    url = server + App.ResourceFileSavePath + img;
                }

                url = String.Format("<img src=\"{0}\" alt=\"\" /> ", HttpUtility.HtmlAttributeEncode(url));
            }

            return url;
        }
    }
}
