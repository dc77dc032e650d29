/*
 * Loads the top events on each page load and binds the first returned table to the repeater. The
 * value in the first cell of the second table is exposed as the public EventDate string.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using GaltaRia.Library;


namespace GaltaRia.Controls
{
public class EventsListPortlet : System.Web.UI.UserControl
{
    protected Repeater rptEvents;
    protected Label lblNoData;
    public string EventDate = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        LoadEvents();
    }

    private void LoadEvents()
    {
        EventsService service = new EventsService();
        DataSet ds = service.GetTopEvents();
        // Nothing is bound and no label is set unless exactly two tables come back; in that case
        // EventDate stays empty.
        if(ds != null && ds.Tables.Count ==2)
        {
            DataTable dt1 = ds.Tables[0];
            rptEvents.DataSource = dt1;
            rptEvents.DataBind();
            if (dt1 != null && dt1.Rows.Count > 0)
            {
                lblNoData.Visible = false;
            } 
            else
            {
                lblNoData.Visible = true;
            }
            EventDate = ds.Tables[1].Rows[0][0].ToString();
        }
    }

}
}
