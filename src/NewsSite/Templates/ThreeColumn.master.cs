/*
 * Lets pages choose whether the news search menu is shown and which highlight the news results
 * menu gets, by setting these fields before the master's Page_Load copies them onto the two
 * controls.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace GaltaRia.Templates
{
    public partial class ThreeColumn : System.Web.UI.MasterPage
    {
        public bool ShowNewsSearch = true;
        public string Highlight = "du";        //default news highlight
        protected void Page_Load(object sender, EventArgs e)
        {
            // The menu stays hidden only if ShowNewsSearch was set to false before this handler
            // ran.
            SearchNewsMenu1.Visible = this.ShowNewsSearch;
            this.NewsResultsMenu1.Highlight = Highlight; 
        }
    }
}
