/*
 * News listing page that, on first load, reads cat, arch, pgno, keys and fltr from the query
 * string. It renders the category menu and hands one page of news articles to the list control.
 * With arch=1, only the category highlight is used, and page 1 is loaded for category 0 with no
 * filters. A fltr date limits results to articles published between that date and now.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GaltaRia.Library;
using GaltaRia.Util;

namespace GaltaRia
{
    public partial class newslist : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // CategoryID stays 0 when cat is absent, which is the same value archive mode
                // passes.
                int CategoryID = 0;
                DateTime? PublishBeginDate = null;
                string Keywords = "";
                int PageNo = 1;

                if (Request["cat"] != null && Request["cat"] != "")
                {
                    CategoryID = Convert.ToInt32(Request["cat"]);
                }

                LoadCategories(CategoryID);

                // Archive mode returns before pgno, keys and fltr are read, so it always shows
                // page 1 with no keywords or dates. The menu still highlights the cat value.
                if (Request["arch"] != null && Request["arch"] == "1")
                {
                    GetArticles(0, PageNo, null, null, Keywords);
                    return;
                }
                

                if (Request["pgno"] != null && Request["pgno"] != "")
                {
                    PageNo = Convert.ToInt32(Request["pgno"]);
                }

                if (Request["keys"] != null && Request["keys"] != "")
                {
                    Keywords = Request["keys"];
                    // Copied into hdnSearchKey so the keywords are rendered back with the page.
                    this.hdnSearchKey.Value = Request["keys"];
                }

                if (Request["fltr"] != null && Request["fltr"] != "")
                {
                    PublishBeginDate = Convert.ToDateTime(Request["fltr"]);
                    GetArticles(CategoryID, PageNo, PublishBeginDate, DateTime.Now, Keywords);
                }
                else
                {
                    GetArticles(CategoryID, PageNo, null, null, Keywords);
                }
            }
        }

        /// <summary>
        /// Emits one div per category, each with id acats plus the category ID and a link calling
        /// NewsTabs.CategorySubmit with that ID. The row whose ID equals CategoryID gets a white
        /// background; with 0, a row is marked only if some category has ID 0.
        /// </summary>
        private void LoadCategories(int CategoryID)
        {
            HomeService hs = new HomeService();
            System.Data.DataTable dt = hs.GetCategories();
            int i;

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (i = 0; i < dt.Rows.Count; i++)
            {
                if (CategoryID == Convert.ToInt32(dt.Rows[i]["CategoryID"]))
                {
                    sb.AppendFormat("<div><a href='javascript:void(0);' id='acats{0}' style='background-color: #FFFFFF;' onclick='NewsTabs.CategorySubmit({0});'>{1}</a></div>", dt.Rows[i]["CategoryID"], dt.Rows[i]["CategoryName"]);
                }
                else
                {
                    sb.AppendFormat("<div><a href='javascript:void(0);' id='acats{0}' onclick='NewsTabs.CategorySubmit({0});'>{1}</a></div>", dt.Rows[i]["CategoryID"], dt.Rows[i]["CategoryName"]);
                }
            }
            litCategories.Text = sb.ToString();
        }

        /// <summary>
        /// Requests news-type articles with App.MaxRecs rows per page, and sets the list type so
        /// the pager links call NewsTabs.
        /// </summary>
        private void GetArticles(int CategoryID, int PageNo, DateTime? PublishBeginDate, DateTime? PublishEndDate, string Keywords)
        {
            NewsService ns = new NewsService();

            ArticleList.DataSource = ns.GetArticles(CategoryID, (byte)ArticleType.NEWS, PublishBeginDate, PublishEndDate, Keywords, PageNo, App.MaxRecs);
            ArticleList.ArticleListType = (int)ArticleType.NEWS;
        }
    }
}
