/*
 * Tests of the events calendar, the event page and the upcoming-events portlet, run against the
 * one site that the Site fixture shares across the "site" collection. Each test fetches pages over
 * HTTP and checks the rendered text. The expected events are dated relative to today, so the class
 * computes tomorrow and the day after in the month/day/year form the pages print. The AjaxPro test
 * posts directly to the handler in the same way as the generated proxy script.
 */
using System;
using System.Net.Http;
using System.Text;
using Xunit;

namespace GaltaRia.Tests
{
    [Collection("site")]
    public class EventsTests
    {
        private readonly Site site;
        /// <summary>
        /// The "/" in a custom format stands for the current culture's date separator; under en-US
        /// the day after 2020-01-14 gives "01/15/2020".
        /// </summary>
        private readonly string tomorrow = DateTime.Today.AddDays(1).ToString("MM/dd/yyyy");
        private readonly string dayAfter = DateTime.Today.AddDays(2).ToString("MM/dd/yyyy");

        public EventsTests(Site site)
        {
            this.site = site;
        }

        [Fact]
        public void CalendarShowsADaysEventsAndFallsBackToTheNearestEventDay()
        {
            // An explicit date that has events shows that day, and the page's startup script loads
            // and highlights the same date in the calendar widget.
            string page = site.Get("CalendarList.aspx?date=" + dayAfter);
            Assert.Contains("Events for " + dayAfter, page);
            Assert.Contains("HCal.LoadEvent(2, \"" + dayAfter + "\")", page);
            Assert.Contains("HCal.Show('" + dayAfter + "')", page);

            // With no date, or with one that does not parse, the test expects the page to fall
            // back to tomorrow, the nearest day that has an event.
            foreach (string path in new[] { "CalendarList.aspx", "CalendarList.aspx?date=not-a-date" })
            {
                page = site.Get(path);
                Assert.Contains("Events for " + tomorrow, page);
                Assert.Contains(">Open day tour</a></li>", page);
            }

            // A valid past date with no events shows the empty message and does not fall back, so
            // the fallback covers only a missing or invalid date.
            Assert.Contains("No Events available for the date.", site.Get("CalendarList.aspx?date=01/01/2019"));
        }

        [Fact]
        public void CalendarShowsAMonthAndFallsBackToThisMonth()
        {
            string page = site.Get("CalendarList.aspx?month=1&year=2020");
            Assert.Contains("Events for January 2020", page);
            Assert.Contains("Old event", page);

            // A non-numeric month falls back to the current month's name, while the valid year
            // 2019 is kept; that month has no events, so the month's empty message appears.
            page = site.Get("CalendarList.aspx?month=abc&year=2019");
            Assert.Contains("Events for " + DateTime.Today.ToString("MMMM") + " 2019", page);
            Assert.Contains("No Events available for the month.", page);
        }

        [Fact]
        public void CalendarFragmentsAndAjaxCallAnswerAlone()
        {
            // The GetEventsForDay query answers with the bare day block, which starts the response
            // and has no surrounding html page.
            string fragment = site.Get("CalendarList.aspx?GetEventsForDay=1&date=" + dayAfter);
            Assert.StartsWith("<div class='event-day-block'>", fragment);
            Assert.Contains("Concert", fragment);
            Assert.DoesNotContain("<html", fragment);

            Assert.Contains("Old event", site.Get("CalendarList.aspx?GetEventsForMonth=1&month=1&year=2020"));

            // The page must carry the proxy script that RegisterTypeForAjax writes; the split call
            // walks the namespace path GaltaRia.CalendarList on window.
            Assert.Contains("GaltaRia.CalendarList'.split", site.Get("CalendarList.aspx"));
            // This mirrors the proxy: the path names the type and assembly, the header names the
            // method, and the JSON keys must equal the method's parameter names, because
            // AjaxHandler looks up each argument by name.
            HttpRequestMessage call = new HttpRequestMessage(HttpMethod.Post, "ajaxpro/GaltaRia.CalendarList,GaltaRia.ashx");
            call.Headers.Add("X-AjaxPro-Method", "GetEventDatesForMonth");
            call.Content = new StringContent("{\"Month\":1,\"Year\":2020}", Encoding.UTF8, "text/plain");
            // AjaxHandler serialises the result with JavaScriptSerializer, so a string result
            // comes back quoted.
            Assert.Equal("\"01/15/2020\"", site.Client().SendAsync(call).Result.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void EventPageShowsTheEvent()
        {
            string page = site.Get("EventDetails.aspx?eid=1&selDate=" + tomorrow);
            Assert.Contains("<h3>Open day tour</h3>", page);
            Assert.Contains("Time : 10:00 am.", page);
            Assert.Contains("Location : Main hall", page);
            Assert.Contains("Category : Admissions", page);
            Assert.Contains("Meet at nine.<br />Bring a friend.", page);
            Assert.Contains("HCal.Show('" + tomorrow + "')", page);
        }

        [Fact]
        public void PortletListsTheUpcomingEvents()
        {
            string page = site.Get("CalendarList.aspx?month=1&year=2020");
            // The portlet's links are HTML-encoded, so the "&" between the query fields appears as
            // "&amp;" in the markup.
            Assert.Contains("EventDetails.aspx?eid=1&amp;selDate=" + tomorrow + "'>Open day tour</a>", page);
            Assert.Contains("EventDetails.aspx?eid=2&amp;selDate=" + dayAfter + "'>Concert</a>", page);
            Assert.Contains("CalendarList.aspx?date=" + tomorrow + "\"", page);
        }
    }
}
