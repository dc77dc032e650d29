/*
 * Holds two news menu controls whose load handlers do nothing; NewsResultsMenu only carries a
 * Highlight value, which the three-column master sets on each load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace GaltaRia.Controls
{
    public partial class SearchNewsMenu : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }

    public partial class NewsResultsMenu : System.Web.UI.UserControl
    {
        /// <summary>
        /// Starts as "du"; ThreeColumn overwrites it with its own Highlight value.
        /// </summary>
        public string Highlight = "du";
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
