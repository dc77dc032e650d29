/*
 * Writes an RSS 2.0 document of events as the whole response. Page_Load reads the optional tags
 * query value, defaulting to empty, and passes it to LoadRSSFeeds. LoadRSSFeeds builds the channel
 * header, one item per row from EventsService.GetEventsRSSFeed, and the closing tags in a
 * StringBuilder. It then replaces any buffered output with that text, sent as text/xml.
 */
using System;
using System.Text;
using System.Data;
using System.Web;
using GaltaRia.Library;
using log4net;


namespace GaltaRia
{
public class EventRSSFeed : System.Web.UI.Page
{
    private ILog logger;
    protected void Page_Load(object sender, EventArgs e)
    {
        logger = log4net.LogManager.GetLogger(typeof(EventRSSFeed));
        string tags = "";
        if (Request["tags"] != null)
        {
            tags = Request["tags"];
        }
        LoadRSSFeeds(tags);
    }
    private void LoadRSSFeeds(string tags)
    {
        StringBuilder response = new StringBuilder();
        response.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?><rss version=\"2.0\">");
        response.Append("<channel>");
        // Item links point at EventDetails.aspx on the requesting host, with today's date as
        // selDate and the row id appended; for example, id 42 makes the link end with eid=42.
        string root = "http://" + Request.ServerVariables["HTTP_HOST"] + Request.ApplicationPath + "/EventDetails.aspx?selDate=" + DateTime.Now.ToString("MM/dd/yyyy") + "&eid=";
        response.AppendFormat("<title>Lakeside Institute - Events Feed</title>");
        response.Append("<link>http://www.lakeside.example/news/</link> ");
        response.Append("<description>Daily Updates from Lakeside Institute</description>");
        response.Append("<language>en-us</language>");
        response.AppendFormat("<pubDate>{0}</pubDate>", DateTime.Now.ToString("R"));
        response.AppendFormat("<lastBuildDate>{0}</lastBuildDate>", DateTime.Now.ToString("R"));
        // Any failure while loading or writing items is logged. The channel is still closed and
        // sent with whatever items were appended up to that point.
        try
        {
            EventsService service = new EventsService();
            DataTable articles = service.GetEventsRSSFeed(tags);
            foreach (DataRow row in articles.Rows)
            {
                response.Append("<item>");

                response.AppendFormat("<title>{0}</title>", HttpUtility.HtmlEncode(row["title"].ToString()));
                response.AppendFormat("<link>{0}</link>", HttpUtility.HtmlEncode(root + row["id"].ToString()));
                // PubDate is parsed from its string form and rewritten in RFC 1123 form, as RSS
                // expects.
                response.AppendFormat("<pubDate>{0}</pubDate>", DateTime.Parse(row["PubDate"].ToString()).ToString("R"));
                response.AppendFormat("<description>{0}</description>", HttpUtility.HtmlEncode(row["article"].ToString()));
                response.Append("</item>");
            }

        }
        catch (Exception eX)
        {
            logger.Error("LoadRSSFeeds", eX);
        }
        response.Append("</channel></rss>");
        Response.Clear();
        Response.ClearContent();
        Response.ContentType = "text/xml";
        Response.Write(response.ToString());
        // Response.End stops further processing of the page once the XML is written.
        Response.End();
    }

}
}
