/*
 * Emits RSS autodiscovery link tags into two literals on each load: one per category from
 * GetCategories and one per tag from GetRSSTags. Both methods build their markup in a
 * StringBuilder, one line per row, and format each row through GetRSSLink. A null or empty table
 * leaves its literal empty.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using GaltaRia.Library;
using GaltaRia.Util;

namespace GaltaRia.Controls
{
public class RSSFeeds : System.Web.UI.UserControl
{
    protected Literal litCatRSS;
    protected Literal litTagRSS;
    protected void Page_Load(object sender, EventArgs e)
    {
        SetCategoryRSS();
        SetTagsRSS();       
    }
    private void SetCategoryRSS()
    {
        HomeService service = new HomeService();
        DataTable dt = service.GetCategories();
        StringBuilder sb = new StringBuilder();
        if (dt != null && dt.Rows.Count> 0)
        {
            for(int i = 0; i < dt.Rows.Count; i++)
            {
                // For a category named Sports, the href is rss/ plus NormalizeLinkForRSS of Sports
                // plus .ashx, and the title is Sports News.
                sb.AppendLine(GetRSSLink("rss/" + App.NormalizeLinkForRSS(dt.Rows[i]["CategoryName"].ToString()) + ".ashx", dt.Rows[i]["CategoryName"].ToString() + " News"));
            }
        }
        litCatRSS.Text = sb.ToString();
    }

    private void SetTagsRSS()
    {
        HomeService service = new HomeService();
        DataTable dt = service.GetRSSTags();
        StringBuilder sb = new StringBuilder();
        if (dt != null && dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Tag feeds live under rss/Tags/ and use the bare tag as the title.
                sb.AppendLine(GetRSSLink("rss/Tags/" + App.NormalizeLinkForRSS(dt.Rows[i]["Tag"].ToString()) + ".ashx", dt.Rows[i]["Tag"].ToString()));
            }
        }
        litTagRSS.Text = sb.ToString();
    }

    private string GetRSSLink(string url, string title)
    {
        // Placeholder {0} is the href and {1} is the title, so the title appears before the href
        // in the emitted tag.
        return String.Format("<link rel=\"alternate\" type=\"application/rss+xml\" title=\"{1}\" href=\"{0}\" />", url, title);
    }
}
}
