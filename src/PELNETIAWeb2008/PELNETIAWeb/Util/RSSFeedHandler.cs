/*
 * Serves an RSS 2.0 feed for one news category, chosen by the last segment of the request path.
 * ProcessRequest strips .ashx from that segment and passes the result to CategoryRSS. CategoryRSS
 * matches it against normalised category names from HomeService, fetches that category's articles,
 * and writes channel metadata plus one item per article, whose description begins with an image
 * tag from GetArticleImage. Exceptions inside the try are logged through log4net, and the feed is
 * still closed and written with whatever was built before the failure.
 */
using System;
using System.Data;
using System.Web;
using System.Text;
using GaltaRia.Library;
using log4net;
namespace GaltaRia.Util
{
 public class RSSFeedHandler : IHttpHandler
 {
     public bool IsReusable
     {
         // Returning false makes ASP.NET create a new handler instance for each request.
         get { return false; }
     }

     public void ProcessRequest(HttpContext context)
     {
         String path = context.Request.Path;
         // For a path ending in /feeds/Sports.ashx, the last segment is Sports.ashx, which gives
         // the category key Sports.
         string title = path.Split('/')[path.Split('/').Length - 1].Replace(".ashx", "").Trim();
         CategoryRSS(context, title);
     }

     private static void CategoryRSS(HttpContext context, string categoryName)
     {
         StringBuilder response = new StringBuilder();
         response.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?><rss version=\"2.0\">");
         response.Append("<channel>");
         try
         {
             HomeService service = new HomeService();
             int categoryID = 0;
             string categoryString = "";
             DataTable dt = service.GetCategories();
             if (dt != null && dt.Rows.Count > 0)
             {
                 for (int i = 0; i < dt.Rows.Count; i++)
                 {
                     // The match ignores case and compares against the normalised category name;
                     // the first match wins.
                     if (categoryName.ToLower() == App.NormalizeLinkForRSS(dt.Rows[i]["CategoryName"].ToString()).ToLower())
                     {
                         categoryString = dt.Rows[i]["CategoryName"].ToString();
                         categoryID = Convert.ToInt32(dt.Rows[i]["CategoryID"]);
                         break;
                     }
                 }
             }
             // When no category matched, categoryID stays 0 and categoryString stays empty, and
             // articles are still requested for ID 0.
             DataTable articleItems = service.GetArticles(categoryID);
             string root = "http://" + context.Request.ServerVariables["HTTP_HOST"] + context.Request.ApplicationPath.ToLower() + "/";
             string articlePath = root + "NewsDetails.aspx?aid=";
             response.AppendFormat("<title>Lakeside Institute - {0} News</title>", categoryString);
             response.Append("<link>http://www.lakeside.example/news/</link> ");
             response.Append("<description>Daily Updates from Lakeside Institute</description>");
             response.Append("<language>en-us</language>");
             // The R format gives the RFC 1123 pattern used by RSS date elements.
             response.AppendFormat("<pubDate>{0}</pubDate>", DateTime.Now.ToString("R"));
             response.AppendFormat("<lastBuildDate>{0}</lastBuildDate>", DateTime.Now.ToString("R"));
             for (int i = 0; i < articleItems.Rows.Count; i++)
             {
                 // The image tag is HTML-encoded as a whole so it appears as escaped markup inside
                 // the description element. Its encoded length is then subtracted from
                 // App.MaxRssLen to shrink the text budget passed to GetPreviewContent.
                 string enclosure = HttpUtility.HtmlEncode(GetArticleImage(root, Convert.ToInt32(articleItems.Rows[i]["ArticleID"])));
                 string description = App.GetPreviewContent(articleItems.Rows[i]["ArticleText"].ToString(), App.MaxRssLen - enclosure.Length);
                 description = enclosure + description;
                 response.Append("<item>");
                 response.AppendFormat("<title>{0}</title>", HttpUtility.HtmlEncode(articleItems.Rows[i]["ArticleTitle"].ToString()));
                 response.AppendFormat("<link>{0}</link>", HttpUtility.HtmlEncode(articlePath + articleItems.Rows[i]["ArticleID"].ToString()));
                 // DateTime.Parse throws on an unreadable date, which jumps to the catch and ends
                 // the item loop there.
                 response.AppendFormat("<pubDate>{0}</pubDate>", DateTime.Parse(articleItems.Rows[i]["PublishBeginDate"].ToString()).ToString("R"));
                 response.AppendFormat("<description>{0}</description>", description);
                 response.Append("</item>");
             }
         }
         catch (Exception eX)
         {
             ILog logger = log4net.LogManager.GetLogger(typeof(RSSFeedHandler));
             logger.Error("ProcessRequest", eX);
         }
         response.Append("</channel></rss>");
         // The closing tags are appended after the try/catch, so the channel is closed even when
         // building failed.
         context.Response.Write(response.ToString());
     }
     /// <summary>
     /// Builds an enclosure element and picks its MIME type from a case-sensitive extension check,
     /// defaulting to image/jpeg. Blank URLs give an empty string, and relative URLs get the
     /// current host and App.ResourceFileSavePath prepended.
     /// </summary>
     private static string GetEnclosure(string root, string url)
     {
         if (url.Trim() == "")
         {
             return "";
         }
         string src = "";
         string type = "";
         string hostUrl = "http://" + HttpContext.Current.Request.ServerVariables["HTTP_HOST"];
         if (url.StartsWith("http://") || url.StartsWith("https://"))
         {
             src = url;
         }
         else
         {

             src = hostUrl + App.ResourceFileSavePath + url;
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
             type = "image/jpeg";
         }
         return string.Format("<enclosure url=\"{0}\" type=\"{1}\" />", HttpUtility.HtmlEncode(src), type);
     }
     /// <summary>
     /// Returns an empty string when the service gives an empty URL. Otherwise it returns an img
     /// tag whose source is absolute, with the current host and App.ResourceFileSavePath prepended
     /// to relative URLs.
     /// </summary>
     private static string GetArticleImage(string root, int ArticleID)
     {
         HomeService service = new HomeService();
         string url = service.GetArticleResourceForRSS(ArticleID);
         string src = "";
         string hostUrl = "http://" + HttpContext.Current.Request.ServerVariables["HTTP_HOST"];
         if (url != "")
         {
             if (url.StartsWith("http://") || url.StartsWith("https://"))
             {
                 src = url;
             }
             else
             {

                 src = hostUrl + App.ResourceFileSavePath + url;
             }
             src = string.Format("<img src=\"{0}\" alt=\"\" hspace=\"1\" vspace=\"1\" /> ", HttpUtility.HtmlAttributeEncode(src));
         }
         return src;
     }
 }
}
