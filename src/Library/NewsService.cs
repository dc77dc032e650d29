/*
 * Pages and filters articles, loads one article with its resources grouped by type, and logs video
 * views; every query goes through Db.
 */
using System;
using System.Data;

namespace GaltaRia.Library
{
    public class NewsService
    {
        public DataSet GetArticles(int CategoryID, int ArticleType, DateTime? PublishBeginDate, DateTime? PublishEndDate, string Keywords, int PageNo, int PageSize)
        {
            // @p0 = 0 means any category and a null date skips that bound. Keywords are wrapped in
            // %, so null or empty keywords give "%%".
            string where = " FROM Articles WHERE ArticleType = @p1 AND (@p0 = 0 OR CategoryID = @p0) AND (@p2 IS NULL OR PublishBeginDate >= @p2) AND (@p3 IS NULL OR PublishBeginDate <= @p3) AND (ArticleTitle LIKE @p4 OR ArticleText LIKE @p4)";
            // The first table is one row of PageNo, PageSize and TotalRecords, and the second is
            // the page itself. PageNo counts from 1, so page 3 of size 10 skips 20 rows, and the
            // ArticleID tie-break keeps paging stable for equal dates.
            return Db.Fill("SELECT @p5 AS PageNo, @p6 AS PageSize, COUNT(*) AS TotalRecords" + where + ";"
                + "SELECT ArticleID, ArticleTitle, ArticleText, PublishBeginDate" + where + " ORDER BY PublishBeginDate DESC, ArticleID DESC LIMIT @p6 OFFSET (@p5 - 1) * @p6",
                CategoryID, ArticleType, Db.Date(PublishBeginDate), Db.Date(PublishEndDate), "%" + Keywords + "%", PageNo, PageSize);
        }

        public DataSet GetArticleDetails(int ArticleID)
        {
            string sql = "SELECT ArticleTitle, PublishBeginDate, ArticleText FROM Articles WHERE ArticleID = @p0;";
            // Tables[0] is the article and Tables[1] to Tables[9] hold resource types 1 to 9, so
            // each table index equals its type.
            for (int type = 1; type <= 9; type++)
            {
                sql += "SELECT ResourceID, ResourceName, FileURL FROM Resources WHERE ArticleID = @p0 AND ResourceType = " + type + " ORDER BY ResourceID;";
            }
            return Db.Fill(sql, ArticleID);
        }

        public void SaveVideoLog(int ResourceID)
        {
            // The scalar result is ignored; the view is stamped with local server time.
            Db.Scalar("INSERT INTO VideoLog (ResourceID, ViewDate) VALUES (@p0, @p1)", ResourceID, Db.Date(DateTime.Now));
        }
    }
}
