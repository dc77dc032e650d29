/*
 * Renders a featured-news block for one category: the heading comes from a category lookup, the
 * article list is bound to a repeater, and one article is passed to FeaturedArticle1 and flagged
 * with a marker. Page_Load seeds a per-category index in session, then runs LoadHeading and then
 * LoadNews. With Rotate set, each load advances the session index by one and wraps it to zero once
 * it reaches the row count, so successive requests cycle through the articles. The session also
 * keeps the category's row count, and the chosen position is exposed through Index.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using log4net;
using GaltaRia.Library;
using System.Data;

namespace GaltaRia.Views.Home
{
    public partial class FeaturedNewsList : System.Web.UI.UserControl
    {
        private int categoryid;
        /// <summary>
        /// HeadingName and CategoryName stay empty unless the category lookup returns a row.
        /// </summary>
        public string HeadingName = "";
        public string CategoryName = "";

        public int CategoryID
        {
            get { return categoryid; }
            set { categoryid = value; }
        }

        /// <summary>
        /// When true, LoadNews advances the stored index on every load; otherwise the stored index
        /// is reused unchanged.
        /// </summary>
        public bool Rotate;
        public int Index;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Keys include CategoryID, so instances for different categories keep separate
            // positions. Because zero is seeded here, a rotating control's first load increments
            // it to 1 and shows the second article when there are at least two.
            if (Session["Fet" + CategoryID + "Index"] == null)
            {
                Session["Fet" + CategoryID + "Index"] = 0;
            }
            LoadHeading();
            LoadNews();
        }

        private void LoadHeading()
        {
            HomeService homeService = new HomeService();
            DataTable dtHeadingName = homeService.GetCategory(categoryid);
            if (dtHeadingName != null && dtHeadingName.Rows.Count > 0)
            {
                HeadingName = dtHeadingName.Rows[0]["HeadingName"].ToString();
                CategoryName = dtHeadingName.Rows[0]["CategoryName"].ToString();

                // An empty heading falls back to the category name.
                if (HeadingName == "")
                {
                    HeadingName = dtHeadingName.Rows[0]["CategoryName"].ToString();
                }
            }
        }

        private void LoadNews()
        {
            HomeService homeService = new HomeService();
            int currentIndex = 0;
            ILog log = LogManager.GetLogger(typeof(FeaturedNewsList));
            try
            {
                DataTable dt = homeService.GetArticles(categoryid);

                #region Index fuer rotate article

                if (Rotate)
                {
                    currentIndex = -1;
                    if (Session["Fet" + CategoryID + "Index"] != null)
                    {
                        currentIndex = Convert.ToInt32(Session["Fet" + CategoryID + "Index"]);
                    }
                    // The increment is saved before the row count is known; wrapping is handled
                    // further down.
                    currentIndex++;
                    Session["Fet" + CategoryID + "Index"] = currentIndex;
                }
               
                #endregion

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // The added column numbers each row from zero by its position in the
                        // table.
                        dt.Columns.Add("Index");
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            dt.Rows[i]["Index"] = i;
                        }
                        Session["Fet" + CategoryID + "Count"] = dt.Rows.Count;
                        #region Rotate article einstellen

                        if (Session["Fet" + CategoryID + "Index"] != null)
                        {
                            currentIndex = Convert.ToInt32(Session["Fet" + CategoryID + "Index"]);
                        }
                        else
                        {
                            currentIndex = 0;
                        }
                        // Reset Counter
                        if (currentIndex >= dt.Rows.Count)
                        {
                            // Example: with 3 rows and a stored index of 2, rotation makes it 3,
                            // which is reset here to 0 and saved, so the cycle restarts at the
                            // first article.
                            currentIndex = 0;
                            Session["Fet" + CategoryID + "Index"] = currentIndex;
                        }

                        FeaturedArticle1.ArticleID = Convert.ToInt32(dt.Rows[currentIndex]["ArticleID"]);
                        // The table must already have a Marker column; otherwise this assignment
                        // throws, and the catch only logs it, leaving the repeater unbound.
                        dt.Rows[currentIndex]["Marker"] = "marker";
                        #endregion
                    }
                }
                else
                {
                    // A null table resets both counters, while an empty table leaves them as they
                    // were.
                    Session["Fet" + CategoryID + "Count"] = 0;
                    Session["Fet" + CategoryID + "Index"] = 0;
                }
                Index = currentIndex;

                rptNews.DataSource = dt;
                rptNews.DataBind();

                // The no-data label shows for both a null and an empty table.
                if (dt != null && dt.Rows.Count > 0)
                {
                    lblNoData.Visible = false;
                }
                else
                {
                    lblNoData.Visible = true;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the page still renders.
                log.Error("LoadNews", ex);
            }
        }        
    }
}
