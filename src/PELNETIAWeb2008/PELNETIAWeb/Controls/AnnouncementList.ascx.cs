/*
 * Shows the top announcements from HomeService in a repeater on every load. When the table is null
 * or has no rows, it shows the no-data label instead.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using GaltaRia.Library;


namespace GaltaRia.Controls
{
public class AnnouncementListPortlet : System.Web.UI.UserControl
{
    protected Repeater rptAnnouncements;
    protected Label lblNoData;
    
    protected void Page_Load(object sender, EventArgs e)
    {
       LoadAnnouncements();
    }

    private void LoadAnnouncements()
    {
        HomeService service = new HomeService();
        DataTable dt = service.GetTopAnnouncements();           
        rptAnnouncements.DataSource = dt;
        rptAnnouncements.DataBind();
        // Binding comes first, so a null table simply binds nothing. The label is then toggled by
        // the same null-or-empty check.
        if(dt != null && dt.Rows.Count > 0)
        {
            lblNoData.Visible = false;
        }
        else
        {
            lblNoData.Visible = true;
        }
    }

}
}
