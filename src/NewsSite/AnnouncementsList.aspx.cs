/*
 * Fills the announcement list control on first load with page 1 of announcements, with no date
 * range and no keywords.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using GaltaRia.Library;
using GaltaRia.Util;

namespace GaltaRia
{
    public partial class AnnouncementsList : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                GetArticles(1, null, null, "");
            }
        }

        /// <summary>
        /// Asks NewsService for one page of announcement-type articles for category 0, with
        /// App.MaxRecs rows per page. It sets ArticleListType so the control's pager links call
        /// AnnouncementsTabs rather than NewsTabs.
        /// </summary>
        public void GetArticles(int PageNo, DateTime? PublishBeginDate, DateTime? PublishEndDate, string Keywords)
        {
            NewsService ns = new NewsService();

            ArticleList.DataSource = ns.GetArticles(0,(byte)ArticleType.ANNOUNCEMENT,PublishBeginDate,PublishEndDate, Keywords , PageNo,App.MaxRecs);
            ArticleList.ArticleListType = (int)ArticleType.ANNOUNCEMENT;
        }
    }
}
