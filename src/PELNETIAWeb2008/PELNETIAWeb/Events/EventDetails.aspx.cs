/*
 * Shows the details of one calendar event in a literal on a page that uses the TwoColumn master.
 * On load it turns off the master's news search, highlights the calendar entry and registers
 * CalendarList for AjaxPro calls. When an eid query value is present, it fetches the event for the
 * selected date (or today) and builds HTML from the first row. LoadDTString and GetEventContent
 * format the date and the body for that HTML, and DefaultDate carries the chosen date as
 * MM/dd/yyyy.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using GaltaRia.Library;
using GaltaRia.Templates;
using GaltaRia.Util;

namespace GaltaRia
{
public class EventDetails : System.Web.UI.Page
{
    protected Literal litEventDetails;
    protected HtmlForm frm;
    /// <summary>
    /// Starts as today and is overwritten by LoadEvent with the requested date.
    /// </summary>
    public string DefaultDate = DateTime.Today.ToString("MM/dd/yyyy");
    protected void Page_Load(object sender, EventArgs e)
    {
        ((TwoColumn)Master).ShowNewsSearch = false;
        ((TwoColumn)Master).Highlight = "cal";
        AjaxPro.Utility.RegisterTypeForAjax(typeof(CalendarList));
        if (Request["eid"] != null)
        {
            // Convert.ToInt32 and Convert.ToDateTime throw on malformed eid or selDate values, and
            // a missing selDate falls back to today.
            LoadEvent(Convert.ToInt32(Request["eid"]), (Request["selDate"] == null) ? DateTime.Today : Convert.ToDateTime(Request["selDate"]));
        }
    }
    private void LoadEvent(int EventID, DateTime date)
    {
        EventsService service = new EventsService();
        DataTable dtEvent = service.GetEvent(EventID, date);
        DefaultDate = date.ToString("MM/dd/yyyy");
        // With no matching rows the literal keeps its markup default.
        if(dtEvent.Rows.Count > 0)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("<h3>{0}</h3>", dtEvent.Rows[0]["title"]);
            // The eventdate div opened here is closed after the category line.
            sb.AppendFormat("<div id='eventdate'>{0}", LoadDTString(dtEvent.Rows[0]["startdate"].ToString()));
            sb.AppendFormat("Location : {0}<br />", dtEvent.Rows[0]["location"]);
            sb.AppendFormat("Category : {0}<br />", dtEvent.Rows[0]["category"]);
            sb.AppendFormat("</div><br />");
            sb.AppendFormat("<p>{0}", GetEventContent(dtEvent.Rows[0]["article"].ToString()));
            sb.AppendFormat("</p>");
            litEventDetails.Text = sb.ToString();
        }
    }
    private string LoadDTString(string PublishDT)
    {
        string ret = "";
        if (PublishDT != null && PublishDT != "")
        {
            DateTime dt = DateTime.Parse(PublishDT);
            ret = "Date : " + dt.ToString("dddd, dd MMMM yyyy") + "<br />";
            // {0:t} uses the current culture's short time pattern, and the result is lowercased,
            // so 2:30 PM becomes "2:30 pm.".
            ret += "Time : " + String.Format("{0:t}.<br />", dt).ToLower();
        }
        return ret;
    }

    private string GetEventContent(string Content)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append(Content);
        // The two-character pairs are replaced before the single characters, so \r\n gives one <br
        // /> instead of two.
        sb.Replace("\r\n", "<br />");
        sb.Replace("\n\r", "<br />");
        sb.Replace("\n", "<br />");
        sb.Replace("\r", "<br />");
        return sb.ToString();
    }
}
}
