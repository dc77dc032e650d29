/*
 * Tests of the home page: its category tabs and portlets, the poll stub posted back through a real
 * form, and the featured-news fragments served by Views/Home/Controller.aspx. The poll votes and
 * the featured-article rotation are kept in server state that outlives one request, so these tests
 * use one HttpClient per visitor to keep a session. The vote count lives in application state,
 * which every test in the shared site can see.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace GaltaRia.Tests
{
    [Collection("site")]
    public class HomeTests
    {
        private readonly Site site;

        public HomeTests(Site site)
        {
            this.site = site;
        }

        [Fact]
        public void HomePageShowsTabsPortletsAndFeedLinks()
        {
            string page = site.Get("default.aspx");
            Assert.Contains("Home.ShowTab(1)\">Campus News</a>", page);
            Assert.Contains("<div class=\"tab\" id=\"tab2\"", page);
            Assert.Contains("style=\"display: none\">1,2</div>", page);
            // With no tab query the startup script opens tab index 0.
            Assert.Contains("Home.ShowTab(0);", page);
            Assert.Contains("NewsDetails.aspx?aid=5'>Exam schedule</a>", page);
            Assert.Contains("NewsDetails.aspx?aid=1\"><img src=\"/Resources/library.jpg\"", page);
            Assert.Contains("EventDetails.aspx?eid=1&amp;selDate=" + DateTime.Today.AddDays(1).ToString("MM/dd/yyyy") + "\">Open day tour</a>", page);
            Assert.Contains("href=\"rss/Sports-Games.ashx\"", page);
            Assert.Contains("href=\"rss/Tags/Open-Day.ashx\"", page);
        }

        [Fact]
        public void TabQueryOpensACategoryThePollsOrTheFirst()
        {
            // The tab query matches a category's dashed name without regard to case (sports-games
            // opens tab 2), Polls opens the special index 9999, and an unknown name falls back to
            // 0.
            Assert.Contains("Home.ShowTab(2);", site.Get("default.aspx?tab=sports-games"));
            Assert.Contains("Home.ShowTab(9999);", site.Get("default.aspx?tab=Polls"));
            Assert.Contains("Home.ShowTab(0);", site.Get("default.aspx?tab=nowhere"));
        }

        [Fact]
        public void PollCountsAVoteShowsResultsAndGoesBack()
        {
            HttpClient visitor = site.Client();
            // Clicking Vote sends the button's name ctlPoll with value "Vote" and the radio value
            // 1; the stub's LoadPostData counts choice 1 and switches to results. The count of 1
            // holds only while no other test votes in the shared application state.
            string page = Post(visitor, site.Get("default.aspx", visitor), "ctlPoll", "Vote", "ctlPoll$choice", "1");
            Assert.Contains("By bike: <span class='poll-count'>1</span>", page);
            Assert.Contains("Home.ShowTab(9999);", page);
            // The back button is expected only after "Show results", not after a vote.
            Assert.DoesNotContain("cmdBack", page);

            // A fresh GET renders the poll again; "Show results" counts nothing, so the count
            // stays at 1 and the back button appears.
            page = Post(visitor, site.Get("default.aspx", visitor), "ctlPoll", "Show results");
            Assert.Contains("By bike: <span class='poll-count'>1</span>", page);
            Assert.Contains("name=\"cmdBack\"", page);

            // Posting the results page back with cmdBack must render the radio buttons again and
            // keep the poll tab open.
            page = Post(visitor, page, "cmdBack", "Back to the poll");
            Assert.Contains("name='ctlPoll$choice' value='1' /> By bike", page);
            Assert.Contains("Home.ShowTab(9999);", page);
        }

        [Fact]
        public void FeaturedNewsRotatesPerSessionAndStartsOver()
        {
            HttpClient visitor = site.Client();
            // Each request in one session moves to the next featured article. The third argument
            // of ShowArticle goes 1, 2 and then wraps to 0, while a new client starts again at 1.
            string list = "Views/Home/Controller.aspx?GetFeaturedArticleList=1&CategoryID=1";
            string page = site.Get(list, visitor);
            Assert.Contains("<h3>Around Campus</h3>", page);
            Assert.Contains("<li class='marker'><a href=\"javascript:Home.ShowArticle(2, 1, 1)\">Science fair</a>", page);
            Assert.Contains("<li class='marker'><a href=\"javascript:Home.ShowArticle(4, 1, 2)\">", site.Get(list, visitor));
            Assert.Contains("<li class='marker'><a href=\"javascript:Home.ShowArticle(1, 1, 0)\">", site.Get(list, visitor));
            Assert.Contains("<li class='marker'><a href=\"javascript:Home.ShowArticle(2, 1, 1)\">", site.Get(list, site.Client()));
        }

        [Fact]
        public void FeaturedArticleShowsItsSummaryPictureAndCounts()
        {
            // The summary is expected as plain text with its bold markup removed; a count line
            // appears only for the kinds of resources the article has, so no polls line is shown
            // here.
            string page = site.Get("Views/Home/Controller.aspx?GetFeaturedArticle=1&ArticleID=1&CategoryID=1&Index=0");
            Assert.Contains("<a href=\"NewsDetails.aspx?aid=1\">Library opens</a>", page);
            Assert.Contains("src=\"/Resources/library.jpg\"", page);
            Assert.Contains("The new library opens", page);
            Assert.DoesNotContain("<b>", page);
            Assert.Contains("1 videos", page);
            Assert.Contains("1 photo galleries", page);
            Assert.DoesNotContain("polls", page);
        }

        // Posts the page's form back as a browser does: its hidden fields and the given name/value pairs.
        private static string Post(HttpClient visitor, string page, params string[] fields)
        {
            List<KeyValuePair<string, string>> form = new List<KeyValuePair<string, string>>();
            // The pattern matches only hidden inputs whose attributes come in name, id, value
            // order, which is how ASP.NET renders its state fields. The values are decoded because
            // the page HTML-encodes them.
            foreach (Match hidden in Regex.Matches(page, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                form.Add(new KeyValuePair<string, string>(hidden.Groups[1].Value, System.Net.WebUtility.HtmlDecode(hidden.Groups[2].Value)));
            // The fields come as name/value pairs, so an odd count throws IndexOutOfRangeException
            // on the last name.
            for (int i = 0; i < fields.Length; i += 2)
                form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            // The form is always posted to default.aspx, whatever page produced it.
            HttpResponseMessage response = visitor.PostAsync("default.aspx", new FormUrlEncodedContent(form)).Result;
            Assert.True(response.IsSuccessStatusCode);
            return response.Content.ReadAsStringAsync().Result;
        }
    }
}
