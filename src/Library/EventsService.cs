/*
 * Queries the Events table by day, month, week or upcoming range. SQLite's date() and strftime()
 * output is compared with dates formatted in .NET, so both sides are in the same text format.
 * Multi-statement queries come back as DataSets with one table per statement.
 */
using System;
using System.Data;

namespace GaltaRia.Library
{
    public class EventsService
    {
        public DataTable GetEventsForDate(DateTime date)
        {
            // date(startdate) yields yyyy-MM-dd text, matched exactly against the formatted day.
            return Db.Table("SELECT id, title, startdate FROM Events WHERE date(startdate) = @p0 ORDER BY startdate", date.ToString("yyyy-MM-dd"));
        }

        public DataTable GetEventsForMonth(int Month, int Year)
        {
            // Month and Year go through the DateTime constructor, so out-of-range values throw
            // before any query runs; month 7 gives text ending in "-07".
            return Db.Table("SELECT id, title FROM Events WHERE strftime('%Y-%m', startdate) = @p0 ORDER BY startdate", new DateTime(Year, Month, 1).ToString("yyyy-MM"));
        }

        public DataTable GetEventDatesForMonth(int Month, int Year)
        {
            // ORDER BY 1 sorts the MM/dd/yyyy text, which within one month is the same as day
            // order.
            return Db.Table("SELECT DISTINCT strftime('%m/%d/%Y', startdate) FROM Events WHERE strftime('%Y-%m', startdate) = @p0 ORDER BY 1", new DateTime(Year, Month, 1).ToString("yyyy-MM"));
        }

        public DateTime GetNearestEventDate()
        {
            object date = Db.Scalar("SELECT MIN(date(startdate)) FROM Events WHERE date(startdate) >= @p0", DateTime.Today.ToString("yyyy-MM-dd"));
            // MIN over no rows is NULL, which comes back as DBNull rather than a string, so the
            // method falls back to today.
            return date is string ? DateTime.Parse((string)date) : DateTime.Today;
        }

        public DataSet GetEventsForWeek(DateTime date)
        {
            string sql = "";
            object[] days = new object[7];
            // There are seven statements, each bound to its own @pN, so Tables[0] holds the given
            // day and Tables[6] holds the day six days later.
            for (int i = 0; i < 7; i++)
            {
                days[i] = date.AddDays(i).ToString("yyyy-MM-dd");
                sql += "SELECT id, title, startdate FROM Events WHERE date(startdate) = @p" + i + " ORDER BY startdate;";
            }
            return Db.Fill(sql, days);
        }

        public DataSet GetTopEvents()
        {
            // The first table holds up to five upcoming events. The second has one row with the
            // earliest upcoming date as MM/dd/yyyy, or today via COALESCE when nothing is
            // upcoming.
            return Db.Fill("SELECT id, title, startdate FROM Events WHERE date(startdate) >= @p0 ORDER BY startdate LIMIT 5;"
                + "SELECT strftime('%m/%d/%Y', COALESCE(MIN(startdate), @p0)) FROM Events WHERE date(startdate) >= @p0", DateTime.Today.ToString("yyyy-MM-dd"));
        }

        public DataTable GetEvent(int EventID, DateTime date)
        {
            return Db.Table("SELECT title, startdate, location, category, article FROM Events WHERE id = @p0", EventID);
        }

        public DataTable GetEventsRSSFeed(string tags)
        {
            string sql = "SELECT id, title, startdate AS PubDate, article FROM Events WHERE date(startdate) >= @p0";
            string filter = "";
            // Empty entries are dropped, spaces are removed from both the requested and the stored
            // tags, and both are wrapped in commas so that only whole items match. For example,
            // "music, art" gives "%,music,%" and "%,art,%", and stored tags "art, film" become
            // ",art,film," and match the second. Matching any one tag is enough, and with no tags
            // every upcoming event is returned.
            string[] list = tags.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            object[] args = new object[list.Length + 1];
            args[0] = DateTime.Today.ToString("yyyy-MM-dd");
            for (int i = 0; i < list.Length; i++)
            {
                args[i + 1] = "%," + list[i].Replace(" ", "") + ",%";
                filter += (filter == "" ? "" : " OR ") + "',' || REPLACE(tags, ' ', '') || ',' LIKE @p" + (i + 1);
            }
            return Db.Table(sql + (filter == "" ? "" : " AND (" + filter + ")") + " ORDER BY startdate", args);
        }
    }
}
