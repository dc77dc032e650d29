/*
 * Asks the home service for the home portlet's photos on each load and keeps the returned table in
 * pPhotos for the markup to read; exceptions are not caught here.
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

namespace GaltaRia.Controls
{
    public partial class HomePortletPhoto : System.Web.UI.UserControl
    {
        /// <summary>
        /// Null until Page_Load has run.
        /// </summary>
        public DataTable pPhotos;

        protected void Page_Load(object sender, EventArgs e)
        {
            LoadPhotos();
        }

        private void LoadPhotos()
        {
            HomeService hs = new HomeService();

            pPhotos = hs.GetPortletHome();
        }
    }
}
