/*
 * Reads categories, tags, articles and article resources for listings. The two article lists share
 * one column set, so they yield the same shape, and the listing queries cap their rows with LIMIT.
 * Resources of type 8 supply a file URL for the featured, portlet and RSS outputs, while types 1
 * to 6 are counted per article.
 */
using System;
using System.Data;

namespace GaltaRia.Library
{
    public class HomeService
    {
        /// <summary>
        /// The blank Marker column is part of the shared shape of both article lists.
        /// </summary>
        private const string ArticleColumns = "a.ArticleID, a.ArticleTitle, a.ArticleText, a.PublishBeginDate, '' AS Marker";

        public DataTable GetCategories()
        {
            return Db.Table("SELECT CategoryID, CategoryName FROM Categories ORDER BY CategoryID");
        }

        public DataTable GetCategory(int CategoryID)
        {
            return Db.Table("SELECT CategoryName, HeadingName FROM Categories WHERE CategoryID = @p0", CategoryID);
        }

        public DataTable GetArticles(int CategoryID)
        {
            // Only NEWS articles are included, newest first.
            return Db.Table("SELECT " + ArticleColumns + " FROM Articles a WHERE a.CategoryID = @p0 AND a.ArticleType = @p1 ORDER BY a.PublishBeginDate DESC LIMIT 10", CategoryID, (int)ArticleType.NEWS);
        }

        public DataTable GetArticlesByTag(int TagID)
        {
            // Articles of every type qualify here; the tag join alone does the filtering.
            return Db.Table("SELECT " + ArticleColumns + " FROM Articles a JOIN ArticleTags t ON t.ArticleID = a.ArticleID WHERE t.TagID = @p0 ORDER BY a.PublishBeginDate DESC LIMIT 10", TagID);
        }

        public DataTable GetFeaturedArticle(int ArticleID)
        {
            // MAX picks the greatest type-8 URL text, or '' when there is none. The loop maps the
            // count names to types 1 to 6 in order, from VCount for 1 to PGCount for 6. The LEFT
            // JOIN still gives one row with zero counts for an article without resources, and no
            // row for an unknown ID.
            string sql = "SELECT a.ArticleTitle, a.ArticleText, COALESCE(MAX(CASE WHEN r.ResourceType = 8 THEN r.FileURL END), '') AS FileURL";
            string[] counts = { "VCount", "ACount", "PCount", "RCount", "BCount", "PGCount" };
            for (int i = 0; i < counts.Length; i++)
            {
                sql += string.Format(", COUNT(CASE WHEN r.ResourceType = {0} THEN 1 END) AS {1}", i + 1, counts[i]);
            }
            return Db.Table(sql + " FROM Articles a LEFT JOIN Resources r ON r.ArticleID = a.ArticleID WHERE a.ArticleID = @p0 GROUP BY a.ArticleID", ArticleID);
        }

        public DataTable GetTopAnnouncements()
        {
            return Db.Table("SELECT ArticleID, ArticleTitle, PublishBeginDate FROM Articles WHERE ArticleType = @p0 ORDER BY PublishBeginDate DESC LIMIT 5", (int)ArticleType.ANNOUNCEMENT);
        }

        public DataTable GetPortletHome()
        {
            // The inner join keeps only articles that have a type-8 resource, and MIN picks the
            // smallest such URL.
            return Db.Table("SELECT a.ArticleID, a.ArticleTitle, MIN(r.FileURL) AS FileURL FROM Articles a JOIN Resources r ON r.ArticleID = a.ArticleID AND r.ResourceType = 8 GROUP BY a.ArticleID ORDER BY a.PublishBeginDate DESC LIMIT 5");
        }

        public DataTable GetRSSTags()
        {
            return Db.Table("SELECT TagID, Tag FROM Tags ORDER BY Tag");
        }

        public string GetArticleResourceForRSS(int ArticleID)
        {
            object url = Db.Scalar("SELECT FileURL FROM Resources WHERE ArticleID = @p0 AND ResourceType = 8 ORDER BY ResourceID LIMIT 1", ArticleID);
            // No row gives null, mapped to ""; a NULL FileURL is DBNull, whose ToString is also
            // "".
            return url == null ? "" : url.ToString();
        }
    }
}
