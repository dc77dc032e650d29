/*
 * Follows the same flow as the announcements search page, but for news articles. It adds a cat
 * query value that selects the category and defaults to 0 when missing or empty. Paging, keywords
 * and the optional fltr start date, paired with the current time as the end, are passed to
 * GetArticles.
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
public class ArticlesList : System.Web.UI.Page
{
    protected ArticleListControl ArticleList;

    protected void Page_Load(object sender, EventArgs e)
    {
        
        int categoryId = 0;
        DateTime? filterDate = null;
        string keywords = "";
        int pageNo = 1;
        if (Request["cat"] != null && Request["cat"] != "")
        {
            categoryId = Convert.ToInt32(Request["cat"]);
        }
        if (Request["pgno"] != null && Request["pgno"] != "")
        {
            pageNo = Convert.ToInt32(Request["pgno"]);
        }
        if (Request["keys"] != null && Request["keys"] != "")
        {
            keywords = Request["keys"];
        }
        // Without fltr, both publish bounds stay null rather than falling back to a default range.
        if (Request["fltr"] != null && Request["fltr"] != "")
        {
            filterDate = Convert.ToDateTime(Request["fltr"]);
            GetArticles(categoryId, pageNo, filterDate, DateTime.Now, keywords);
        }
        else
        {
            GetArticles(categoryId, pageNo, null, null, keywords);
        }
    }
    public void GetArticles(int CategoryID, int PageNo, DateTime? PublishBeginDate,DateTime? PublishEndDate, string Keywords)
    {
        NewsService service = new NewsService();
            // The NEWS type is passed both to the query and to the control's list type so the two
            // match.
            ArticleList.DataSource = service.GetArticles(CategoryID, (byte) ArticleType.NEWS, PublishBeginDate,PublishEndDate, Keywords, PageNo, App.MaxRecs);
            ArticleList.ArticleListType = (int)ArticleType.NEWS;
    }
}
}
