/*
 * Lists announcements page by page through the shared ArticleListControl. Page_Load reads pgno
 * (default 1), keys (default empty) and fltr from the request. When fltr is given, the publish
 * range runs from that date to now; otherwise both bounds are null.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GaltaRia.Library;
using GaltaRia.Util;

namespace GaltaRia.SearchForms
{
public class AnnouncesList : System.Web.UI.Page
{
    protected ArticleListControl ArticleList;

    protected void Page_Load(object sender, EventArgs e)
    {
        DateTime? filterDate = null;
        string keywords = "";
        int pageNo = 1;
        if (Request["pgno"] != null && Request["pgno"] != "")
        {
            pageNo = Convert.ToInt32(Request["pgno"]);
        }
        if (Request["keys"] != null && Request["keys"] != "")
        {
            keywords = Request["keys"];
        }
        if (Request["fltr"] != null && Request["fltr"] != "")
        {
            filterDate = Convert.ToDateTime(Request["fltr"]);
            GetArticles(pageNo, filterDate, DateTime.Now, keywords);
        }
        else
        {
            GetArticles(pageNo, null, null, keywords);
        }
    }
    public void GetArticles(int PageNo, DateTime? PublishBeginDate,DateTime? PublishEndDate, string Keywords)
    {
        NewsService service = new NewsService();
            // Passes category 0 and the ANNOUNCEMENT type, with App.MaxRecs as the page size. The
            // same type is set on the control so it renders as an announcement list.
            ArticleList.DataSource = service.GetArticles(0, (byte)ArticleType.ANNOUNCEMENT, PublishBeginDate, PublishEndDate, Keywords, PageNo, App.MaxRecs);
            ArticleList.ArticleListType = (int)ArticleType.ANNOUNCEMENT;
    }
}
}
