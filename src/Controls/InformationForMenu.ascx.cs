/*
 * Code-behind for a menu information user control whose load handler does nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GaltaRia.Library;

namespace GaltaRia.Controls
{
    public partial class InformationForMenu : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
