/*
 * Passes today's date to the events service when the control loads and keeps the returned set in
 * the public Data field for the markup to read; if the call throws, the error is logged and Data
 * stays empty.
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
    public partial class EventTabs : System.Web.UI.UserControl
    {
        /// <summary>
        /// Starts as an empty DataSet, so the markup still has a non-null value to read when
        /// loading fails.
        /// </summary>
        public DataSet Data = new DataSet();
        private log4net.ILog logger;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Must be set before LoadData runs, because its catch block writes to this logger.
            logger = log4net.LogManager.GetLogger(typeof(EventTabs));

            LoadData();
        }

        private void LoadData()
        {
            try
            {
                EventsService es = new EventsService();
                this.Data = es.GetEventsForWeek(DateTime.Today);
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }
    }
}
