/*
 * Serves the event calendar page in three modes chosen by the query string. GetEventsForDay=1 or
 * GetEventsForMonth=1 writes a bare HTML fragment and ends the response. Otherwise the page
 * renders with a default day or month listing in the literal. Both fragment builders query
 * EventsService and emit the same block markup, with each event linked to HCal.LoadEvent.
 * GetEventDatesForMonth is exposed as an AJAX method that returns the month's event dates joined
 * by commas. DefaultDate holds the initially selected date in MM/dd/yyyy form.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GaltaRia.Library;

namespace GaltaRia
{
    public partial class CalendarList : System.Web.UI.Page
    {
        /// <summary>
        /// Assigned at the start of each builder method before it is used.
        /// </summary>
        private log4net.ILog logger;
        /// <summary>
        /// Starts as today; LoadDefaultEvents overwrites it with the chosen day, or with the first
        /// of the chosen month.
        /// </summary>
        public string DefaultDate = DateTime.Today.ToString("MM/dd/yyyy");

        /// <summary>
        /// The cast requires this page to use the TwoColumn master, otherwise it throws
        /// InvalidCastException. The news search menu is hidden and the "cal" menu item is
        /// highlighted.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ((GaltaRia.Templates.TwoColumn)this.Master).ShowNewsSearch = false;
            ((GaltaRia.Templates.TwoColumn)this.Master).Highlight = "cal";

            // Registers this class so that methods marked AjaxMethod can be called from client
            // script.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(CalendarList));

            // Response.End stops the request, so when a fragment flag is set, LoadDefaultEvents is
            // never reached. The day check runs first, so if both flags are set, only the day
            // fragment is written.
            if (Request["GetEventsForDay"] != null && Request["GetEventsForDay"] == "1")
            {
                GetEventsForDay();
            }

            if (Request["GetEventsForMonth"] != null && Request["GetEventsForMonth"] == "1")
            {
                GetEventsForMonth();
            }

            LoadDefaultEvents();
        }

        /// <summary>
        /// A month parameter selects month mode. Otherwise day mode uses the date parameter if it
        /// parses, and falls back to EventsService.GetNearestEventDate when it is missing or
        /// unparsable.
        /// </summary>
        private void LoadDefaultEvents()
        {
            EventsService es = new EventsService();
            DateTime dt;

            if (Request["month"] == null)
            {
                if (Request["date"] != null)
                {
                    if (!DateTime.TryParse(Request["date"], out dt))
                    {
                        dt = es.GetNearestEventDate();
                    }
                }
                else
                {
                    dt = es.GetNearestEventDate();
                }

                DefaultDate = dt.ToString("MM/dd/yyyy");

                lit.Text = GetEventsForTheDate(dt);
            }
            else
            {
                int month, year;

                // A missing or non-numeric month or year falls back to the current one; for
                // example, month=3 with no year gives March of the current year.
                if (!int.TryParse(Request["month"], out month))
                {
                    month = DateTime.Now.Month;
                }

                if (!int.TryParse(Request["year"], out year))
                {
                    year = DateTime.Now.Year;
                }

                // The first of the month becomes DefaultDate, so the initial selection lands on
                // that month.
                dt = new DateTime(year, month, 1);

                DefaultDate = dt.ToString("MM/dd/yyyy");

                lit.Text = GetEventsForTheMonth(month, year);
            }
        }

        /// <summary>
        /// Writes only the day fragment and ends the response, so no page markup follows it.
        /// </summary>
        private void GetEventsForDay()
        {
            DateTime dt = DateTime.Parse(Request["date"]);

            Response.Write(GetEventsForTheDate(dt));
            Response.End();
        }

        /// <summary>
        /// Uses the same month and year fallbacks as month mode in LoadDefaultEvents.
        /// </summary>
        private void GetEventsForMonth()
        {
            int month, year;

            if (!int.TryParse(Request["month"], out month))
            {
                month = DateTime.Now.Month;
            }

            if (!int.TryParse(Request["year"], out year))
            {
                year = DateTime.Now.Year;
            }

            Response.Write(GetEventsForTheMonth(month, year));
            Response.End();
        }

        /// <summary>
        /// Opens an event-day-block div with a heading, then adds one list item per row, or a "No
        /// Events" paragraph when there are none. If the service throws, the error is logged and
        /// the div is still closed, leaving just the heading.
        /// </summary>
        private string GetEventsForTheDate(DateTime date)
        {
            logger = log4net.LogManager.GetLogger(typeof(CalendarList));
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            sb.AppendFormat("<div class='event-day-block'>");
            sb.AppendFormat("<div class='event-day-heading'>Events for {0}</div>", date.ToString("MM/dd/yyyy"));

            try
            {
                EventsService es = new EventsService();
                DataTable dt = es.GetEventsForDate(date);

                if (dt != null && dt.Rows.Count > 0)
                {
                    sb.Append("<ul class='list-of-events'>");

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        sb.Append("<li>");
                        // Format slots are reordered: {0} is the id and {2} the date, both inside
                        // the script call, while {1} is the title used as link text.
                        sb.AppendFormat("<a href='javascript:HCal.LoadEvent({0}, \"{2}\");'>{1}</a>", dt.Rows[i]["id"], dt.Rows[i]["title"], date.ToString("MM/dd/yyyy"));
                        sb.Append("</li>");
                    }

                    sb.Append("</ul>");
                }
                else
                {
                    sb.Append("<p><em>No Events available for the date.</em></p>");
                }
            }
            catch (Exception e)
            {
                logger.Error("GetEventsForTheDate", e );
            }

            sb.Append("</div>");
            return sb.ToString();
        }

        /// <summary>
        /// Same structure as the day version, but the heading shows the full month name and year.
        /// </summary>
        private string GetEventsForTheMonth(int Month, int Year)
        {
            logger = log4net.LogManager.GetLogger(typeof(CalendarList));
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            DateTime date = new DateTime(Year, Month, 1);

            sb.AppendFormat("<div class='event-day-block'>");
            sb.AppendFormat("<div class='event-day-heading'>Events for {0}</div>", date.ToString("MMMM yyyy"));

            try
            {
                EventsService es = new EventsService();
                DataTable dt = es.GetEventsForMonth(Month, Year);

                if (dt != null && dt.Rows.Count > 0)
                {
                    sb.Append("<ul class='list-of-events'>");

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        sb.Append("<li>");
                        // Every link in the month list carries the first of the month as its date,
                        // because no per-row date is read here.
                        sb.AppendFormat("<a href='javascript:HCal.LoadEvent({0}, \"{2}\");'>{1}</a>", dt.Rows[i]["id"], dt.Rows[i]["title"], date.ToString("MM/dd/yyyy"));
                        sb.Append("</li>");
                    }

                    sb.Append("</ul>");
                }
                else
                {
                    sb.Append("<p><em>No Events available for the month.</em></p>");
                }
            }
            catch (Exception e)
            {
                logger.Error("GetEventsForTheMonth", e);
            }

            sb.Append("</div>");
            return sb.ToString();
        }

        /// <summary>
        /// Joins the first column of each row with commas and no trailing comma; for example, rows
        /// A, B, C give "A,B,C". It returns an empty string when there are no rows or the service
        /// throws.
        /// </summary>
        [AjaxPro.AjaxMethod()]
        public string GetEventDatesForMonth(int Month, int Year)
        {
            logger = log4net.LogManager.GetLogger(typeof(CalendarList));

            try
            {
                EventsService es = new EventsService();
                DataTable dt = es.GetEventDatesForMonth(Month, Year);
                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        sb.AppendFormat("{0}{1}", dt.Rows[i][0], (i == dt.Rows.Count - 1 ? "" : ","));
                    }

                    return sb.ToString();
                }

               
            }
            catch (Exception e)
            {
                logger.Error("GetEventDatesForMonth", e);
            }

            return "";
        }
    }
}
