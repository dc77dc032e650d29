/*
 * Tests of the news and announcement lists, their search forms and the article page. Site sets
 * MaxRecs to 2, so a list shows two rows per page and the "Results a - b of n" line reveals both
 * the filtering and the paging.
 */
using System;
using System.Net;
using Xunit;

namespace GaltaRia.Tests
{
    [Collection("site")]
    public class NewsTests
    {
        private readonly Site site;

        public NewsTests(Site site)
        {
            this.site = site;
        }

        [Fact]
        public void NewsListPagesThroughAllNewsNewestFirst()
        {
            string page = site.Get("newslist.aspx");
            // There are four news items in all, two per page, newest first; Team wins cup falls on
            // page 2, which the pager links through NewsTabs.PagerSubmit(2).
            Assert.Contains("Results 1 - 2 of 4", page);
            Assert.True(page.IndexOf("Library opens") < page.IndexOf("Science fair"));
            Assert.DoesNotContain("Team wins cup", page);
            Assert.Contains("NewsTabs.PagerSubmit(2)", page);

            // The search form answers the same list when given empty filters and pgno=2, so it
            // shows rows 3 and 4; Exam schedule is an announcement and appears in neither list.
            page = site.Get("SearchForms/Articles.aspx?cat=&pgno=2&keys=&fltr=");
            Assert.Contains("Results 3 - 4 of 4", page);
            Assert.Contains("Team wins cup", page);
            Assert.Contains("NewsDetails.aspx?aid=4", page);
            Assert.DoesNotContain("Exam schedule", page);
        }

        [Fact]
        public void NewsListFiltersByCategoryKeywordsAndDate()
        {
            string page = site.Get("newslist.aspx?cat=2");
            Assert.Contains("Team wins cup", page);
            Assert.DoesNotContain("Library opens", page);
            // The selected category's link is marked by its white background.
            Assert.Contains("id='acats2' style='background-color: #FFFFFF;'", page);

            page = site.Get("newslist.aspx?keys=library");
            Assert.Contains("Results 1 - 2 of 2", page);
            Assert.Contains("Old library story", page);

            // A filter date 30 days back leaves three of the four items.
            page = site.Get("newslist.aspx?fltr=" + DateTime.Today.AddDays(-30).ToString("MM/dd/yyyy"));
            Assert.Contains("Results 1 - 2 of 3", page);

            // With arch=1 the count is again 4, even though cat=2 alone excludes Library opens.
            Assert.Contains("Results 1 - 2 of 4", site.Get("newslist.aspx?arch=1&cat=2"));
            Assert.Contains("No records found.", site.Get("newslist.aspx?keys=nothing-like-this"));
        }

        [Fact]
        public void AnnouncementsAreKeptApartFromNews()
        {
            string page = site.Get("AnnouncementsList.aspx");
            Assert.Contains("Exam schedule", page);
            Assert.Contains("Library hours", page);
            Assert.DoesNotContain("Library opens", page);

            page = site.Get("SearchForms/Announces.aspx?keys=library&pgno=1");
            Assert.Contains("Results 1 - 1 of 1", page);
            Assert.Contains("Library hours", page);
        }

        [Fact]
        public void ArticlePageShowsTheArticleAndItsResources()
        {
            string page = site.Get("NewsDetails.aspx?aid=1");
            Assert.Contains("<h2>Library opens</h2>", page);
            Assert.Contains("Posted on", page);
            // The body keeps its bold markup but must not contain the script text, so the rendered
            // HTML is filtered rather than encoded.
            Assert.Contains("<b>new library</b>", page);
            Assert.DoesNotContain("alert(1)", page);
            Assert.Contains("src=\"/Resources/library.jpg\"", page);
            Assert.Contains("flvfile=1ivisit.flv", page);
            Assert.Contains("Resources/speech.mp3", page);
            Assert.Contains("<a href='http://www.example.org'>College site</a>", page);
            Assert.Contains("<a href='https://photos.example.org/lib'>Gallery</a>", page);

            page = site.Get("NewsDetails.aspx?aid=2");
            // Both the URL and the link text are HTML-encoded, so the apostrophe becomes &#39; and
            // the angle brackets become &lt; and &gt;.
            Assert.Contains("<a href='http://www.example.org/O&#39;Neil'>Notes on &lt;table&gt; layout</a>", page);
            Assert.Contains("Judges&#39; picks<br>", page);
            Assert.Contains("flvfile=8ijudges\\u0027 picks.flv'", page);

            // A fresh client is used because Get asserts 200, whereas a missing aid answers with a
            // 302 to default.aspx, which Client does not follow.
            var response = site.Client().GetAsync("NewsDetails.aspx").Result;
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            Assert.EndsWith("default.aspx", response.Headers.Location.ToString());
        }
    }
}
