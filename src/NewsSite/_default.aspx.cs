/*
 * Home page that binds the category table to two repeaters, one for tab headers and one for tab
 * bodies. It picks the initial tab from the "tab" query value and writes all category IDs,
 * comma-separated, into a literal. ShowTab holds the selected category ID, 9999 for the polls tab,
 * or 0 when nothing matched. A poll submission and the back button both force the polls tab.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GaltaRia.Library;
using GaltaRia.Util;

namespace GaltaRia
{
    public partial class _default : System.Web.UI.Page
    {
        public int ShowTab;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registers the calendar page's AJAX methods so script on this page can call them.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(CalendarList));

            LoadData();

            this.cmdBack.Visible = false;

            // The handler is attached on every request, postbacks included, so the poll's submit
            // event is always caught.
            this.ctlPoll.Submitted += new PeterBlum.PollControl.Poll.SubmitHandler(ctlPoll_Submitted);
        }

        private void LoadData()
        {
            HomeService hs = new HomeService();
            System.Data.DataTable dt = hs.GetCategories();
            this.rptTabHead.DataSource = dt;
            this.rptTabHead.DataBind();

            this.rptTabData.DataSource = dt;
            this.rptTabData.DataBind();

            lit.Text = "";

            int i;
            string t = "";

            if (Request["tab"] != null)
            {
                try
                {
                    t = Request["tab"];
                }
                catch
                {
                }
            }
            for (i = 0; i < dt.Rows.Count; i++)
            {
                // The tab value is compared with each category name after App.NormalizeLinkForRSS,
                // ignoring case. A later matching row overwrites an earlier one.
                if ((App.NormalizeLinkForRSS(dt.Rows[i]["CategoryName"].ToString())).ToLower() == t.ToLower())
                {
                    ShowTab = Convert.ToInt32(dt.Rows[i]["CategoryID"].ToString());
                }

                // Builds the ID list; for example, IDs 3, 5 and 8 produce "3,5,8".
                lit.Text += (lit.Text == "" ? dt.Rows[i]["CategoryID"].ToString() : "," + dt.Rows[i]["CategoryID"].ToString());
            }

            //show polls if category not found.
            if (ShowTab == 0 && t.ToLower() == App.PollsHeading.ToLower())
            {
                ShowTab = 9999;
            }
        }

        void ctlPoll_Submitted(object pSender, PeterBlum.PollControl.Poll.SubmitArgs pE)
        {
            // The back button appears only after results are shown; cmdBack_Click returns the poll
            // to its voting view.
            if (pE.fSubmitArgType == PeterBlum.PollControl.Poll.SubmitArgType.ShowResults)
                this.cmdBack.Visible = true;

            ShowTab = 9999;
        }
        protected void cmdBack_Click(object sender, EventArgs e)
        {
            ctlPoll.xViewMode = PeterBlum.PollControl.ViewMode.DisplayPoll;
            ShowTab = 9999;
        }
    }
}
