/*
 * Renders a paged article list from a DataSet that host pages assign in their own Page_Load, which
 * runs before this control's load. Table 0 carries the paging metadata (PageNo, PageSize,
 * TotalRecords) and table 1 holds the rows bound to the repeater. When rows exist, the pager HTML
 * is built into Pagination; otherwise the no-records label is shown. ArticleListType decides which
 * client script object the pager links call.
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

namespace GaltaRia.SearchForms
{
    public partial class ArticleListControl : System.Web.UI.UserControl
    {
        public DataSet DataSource;
        /// <summary>
        /// Stays empty unless rows were found; it is read by the control's markup.
        /// </summary>
        public string Pagination = "";
        public int ArticleListType = (int)ArticleType.NEWS;  //1. News, 2. Announcements

        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.DataSource != null)
            {
                // Exactly two tables are required; any other table count, or an empty table 1,
                // shows the no-records label instead.
                if (this.DataSource.Tables.Count == 2 && this.DataSource.Tables[1].Rows.Count > 0)
                {
                    int PageNo = Convert.ToInt32(this.DataSource.Tables[0].Rows[0]["PageNo"]);
                    int PageSize = Convert.ToInt32(this.DataSource.Tables[0].Rows[0]["PageSize"]);
                    int TotalRecords = Convert.ToInt32(this.DataSource.Tables[0].Rows[0]["TotalRecords"]);
                    Pagination = GetPagination(PageSize, TotalRecords, PageNo);
                    this.rptList.Visible = true;
                    this.rptList.DataSource = this.DataSource.Tables[1];
                    this.rptList.DataBind();
                }
                else
                {
                    this.lblNoRecords.Visible = true;
                }
            }
            else
            {
                this.lblNoRecords.Visible = true;
            }
        }

        /// <summary>
        /// Worked example: PageSize 10, TotalRecs 25 and PageNo 3 give fromRec 20, noOfPages 3, and
        /// toRec 30 clamped to 25. The output reads "Results 21 - 25 of 25", with first and prev
        /// linking to pages 1 and 2, and next and last as plain text.
        /// </summary>
        private string GetPagination(int PageSize, int TotalRecs, int PageNo)
        {
            int fromRec, noOfPages, toRec;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            fromRec = (PageNo - 1) * PageSize;
            noOfPages = (int)Math.Ceiling((double)TotalRecs / (double)PageSize);
            toRec = fromRec + PageSize;
            if (toRec >= TotalRecs) toRec = TotalRecs;

            sb.AppendFormat("<div class='Pager'>Results {0} - {1} of {2}&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;", fromRec + 1, toRec, TotalRecs);
            string prev, first;
            if (PageNo > 1)
            {
                // The target is NewsTabs for the news type and AnnouncementsTabs for any other
                // value.
                prev = string.Format("<a href='javascript:void(0);' onclick='{1}.PagerSubmit({0});'>&lt;</a>", PageNo - 1, (ArticleListType == (int)ArticleType.NEWS ? "NewsTabs" : "AnnouncementsTabs"));
                first = string.Format("<a href='javascript:void(0);' onclick='{1}.PagerSubmit({0});'>&lt;&lt;</a>", 1, (ArticleListType == (int)ArticleType.NEWS ? "NewsTabs" : "AnnouncementsTabs"));
            }
            else
            {
                // On the first page the back arrows are rendered as plain text with no link.
                prev = "&lt;";
                first = "&lt;&lt;";
            }

            string next, last;
            if (PageNo < noOfPages)
            {
                next = string.Format("<a href='javascript:void(0);' onclick='{1}.PagerSubmit({0});'>&gt;</a>", PageNo + 1, (ArticleListType == (int)ArticleType.NEWS ? "NewsTabs" : "AnnouncementsTabs"));
                last = string.Format("<a href='javascript:void(0);' onclick='{1}.PagerSubmit({0});'>&gt;&gt;</a>", noOfPages, (ArticleListType == (int)ArticleType.NEWS ? "NewsTabs" : "AnnouncementsTabs"));
            }
            else
            {
                next = "&gt;";
                last = "&gt;&gt;";
            }

            sb.AppendFormat("{0} {1} | Showing page <strong>{2}</strong> of <strong>{3}</strong> pages | {4} {5}", first, prev, PageNo, noOfPages, next, last);

            sb.AppendFormat("</div>");
            return sb.ToString();
        }
    }
}
