using System.Text.RegularExpressions;
using Xunit;

namespace GaltaRia.Tests
{
    [Collection("site")]
    public class FeedTests
    {
        private readonly Site site;

        public FeedTests(Site site)
        {
            this.site = site;
        }

        [Fact]
        public void CategoryFeedListsItsNewsWithShortPlainDescriptions()
        {
            string rss = site.Get("rss/Campus-News.ashx");
            Assert.Contains("<title>Library opens</title>", rss);
            Assert.Contains("NewsDetails.aspx?aid=1</link>", rss);
            Assert.DoesNotContain("Team wins cup", rss);
            Assert.DoesNotContain("Exam schedule", rss);
            // Site sets MaxRssLen to 150, so each description must be 1 to 150 characters long;
            // the markup from article bodies must be stripped rather than left in encoded form.
            foreach (Match description in Regex.Matches(rss, "<description>(.*?)</description>", RegexOptions.Singleline))
            {
                Assert.InRange(description.Groups[1].Value.Length, 1, 150);
                Assert.DoesNotContain("&lt;b&gt;", description.Groups[1].Value);
            }
            Assert.Contains("Resources/library.jpg", rss);

            // An unknown category still answers 200, because Get asserts that status, but the feed
            // has no items.
            Assert.DoesNotContain("<item>", site.Get("rss/No-Such-Category.ashx"));
        }

        [Fact]
        public void TagFeedListsTheArticlesThatCarryTheTag()
        {
            string rss = site.Get("rss/Tags/open-day.ashx");
            Assert.Contains("<title>Library opens</title>", rss);
            Assert.DoesNotContain("Science fair", rss);
        }

        [Fact]
        public void EventsFeedListsUpcomingEventsAndFiltersByTag()
        {
            string rss = site.Get("RSSFeed.aspx");
            Assert.Contains("<title>Open day tour</title>", rss);
            Assert.Contains("<title>Concert</title>", rss);
            Assert.DoesNotContain("Old event", rss);

            // The tags value is a comma-separated list; the Concert matches one of the two tags,
            // while the Open day tour matches neither.
            rss = site.Get("RSSFeed.aspx?tags=music,sports");
            Assert.Contains("<title>Concert</title>", rss);
            Assert.DoesNotContain("Open day tour", rss);
        }

        [Fact]
        public void VideoStreamSendsTheFileAndCountsOneViewPerVisitor()
        {
            // One HttpClient keeps one session, so two requests from it must add only one log row;
            // a request from a new client adds a second row. The counts are totals over the shared
            // database, so they hold only while no other test requests this file first.
            var visitor = site.Client();
            // The body must equal the text that Site writes into Resources/visit.flv.
            Assert.Equal("FLV bytes", site.Get("View.aspx?flvfile=1ivisit.flv", visitor));
            Assert.Equal("FLV bytes", site.Get("View.aspx?flvfile=1ivisit.flv", visitor));
            Assert.Equal("1", site.Sql("SELECT COUNT(*) FROM VideoLog WHERE ResourceID = 1;"));

            site.Get("View.aspx?flvfile=1ivisit.flv");
            Assert.Equal("2", site.Sql("SELECT COUNT(*) FROM VideoLog WHERE ResourceID = 1;"));
        }
    }
}
