/*
 * Chooses what to render from query flags: GetFeaturedArticle=1 shows one featured article and
 * stores its index in session, and GetFeaturedArticleList=1 shows a rotating featured list for a
 * category. The two checks are independent, so one request can turn on both controls.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace GaltaRia.Views.Home
{
    public partial class Controller : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request["GetFeaturedArticle"] != null && Request["GetFeaturedArticle"] == "1")
            {
                LoadFeaturedArticle();
            }

            if (Request["GetFeaturedArticleList"] != null && Request["GetFeaturedArticleList"] == "1")
            {
                LoadFeaturedArticleList();
            }
        }

        private void LoadFeaturedArticle()
        {
            // A missing parameter converts to 0, but a non-numeric one throws a FormatException.
            int ArticleID = Convert.ToInt32(Request["ArticleID"]);
            int CategoryID = Convert.ToInt32(Request["CategoryID"]);
            int Index = Convert.ToInt32(Request["Index"]);

            FeaturedArticle1.ArticleID = ArticleID;
            FeaturedArticle1.CategoryID = CategoryID;
            FeaturedArticle1.Visible = true;

            // The index is stored per category, so CategoryID 5 with Index 2 sets "Fet5Index" to
            // 2.
            Session["Fet" + CategoryID + "Index"] = Index;
        }

        private void LoadFeaturedArticleList()
        {
            int CategoryID = Convert.ToInt32(Request["CategoryID"]);

            FeaturedNewsList1.CategoryID = CategoryID;
            FeaturedNewsList1.Rotate = true;
            FeaturedNewsList1.Visible = true;
        }
    }
}
