/*
 * Loads one featured article by its id on each page load and copies its file URL, title, a
 * shortened summary and six counts into public members. ArticleID must be set before Page_Load,
 * because the query uses it; if unset, it is 0.
 */
using System;
using System.Data;
using GaltaRia.Util;
using GaltaRia.Library;

namespace GaltaRia.Views.Home
{
public class FeaturedArticle : System.Web.UI.UserControl
{
    public string FileURL = "";
    private int articleid;
    public string ArticleTitle;
    public string ArticleSummary;
    public int CategoryID;
    public int VCount, ACount, BCount, RCount, PCount, PGCount;

    public int ArticleID
    {
        get { return articleid; }
        set { articleid = value; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        LoadArticle();
    }

    private void LoadArticle()
    {
        HomeService service = new HomeService();
        DataTable articleTable = service.GetFeaturedArticle(articleid);
        // Only a result of exactly one row is used. Otherwise the members keep their defaults:
        // FileURL empty, title and summary null, and counts 0.
        if (articleTable != null && articleTable.Rows.Count == 1)
        {
            if (articleTable.Rows[0]["FileURL"].ToString() != "")
            {
                FileURL = articleTable.Rows[0]["FileURL"].ToString().Trim();
            }
            else
            {
                FileURL = "";
            }

            ArticleTitle = articleTable.Rows[0]["ArticleTitle"].ToString().Trim();
            ArticleSummary = articleTable.Rows[0]["ArticleText"].ToString();
            // An article with a file gets a shorter preview, 80 instead of 180, passed to
            // GetPreviewContent.
            if (FileURL == "")
            {
                ArticleSummary = App.GetPreviewContent(ArticleSummary, 180);
            }
            else
            {
                ArticleSummary = App.GetPreviewContent(ArticleSummary, 80);
            }
            // Each count is read through the cell's string form before conversion to int.
            VCount = Convert.ToInt32(articleTable.Rows[0]["VCount"].ToString());
            ACount = Convert.ToInt32(articleTable.Rows[0]["ACount"].ToString());
            BCount = Convert.ToInt32(articleTable.Rows[0]["BCount"].ToString());
            RCount = Convert.ToInt32(articleTable.Rows[0]["RCount"].ToString());
            PCount = Convert.ToInt32(articleTable.Rows[0]["PCount"].ToString());
            PGCount = Convert.ToInt32(articleTable.Rows[0]["PGCount"].ToString());
        }
    }
}
}
