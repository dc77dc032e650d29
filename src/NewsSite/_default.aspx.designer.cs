namespace GaltaRia
{
    public partial class _default
    {
        protected global::GaltaRia.Controls.RSSFeeds RSSFeeds1;
        protected global::GaltaRia.Controls.TopNav TopNav1;
        protected global::GaltaRia.Controls.NewsResultsMenu NewsResultsMenu1;
        protected global::GaltaRia.Controls.InformationForMenu InformationForMenu1;
        protected global::GaltaRia.Controls.SearchNewsMenu SearchNewsMenu1;
        protected global::GaltaRia.Controls.AnnouncementListPortlet AnnouncementListPortlet1;
        protected global::System.Web.UI.WebControls.Repeater rptTabHead;
        protected global::System.Web.UI.WebControls.Repeater rptTabData;
        protected global::System.Web.UI.HtmlControls.HtmlForm frm;
        protected global::PeterBlum.PollControl.Poll ctlPoll;
        protected global::System.Web.UI.WebControls.Button cmdBack;
        protected global::GaltaRia.Controls.HomePortletPhoto HomePortletPhoto1;
        protected global::GaltaRia.Controls.EventTabs EventTabs1;
        protected global::GaltaRia.Controls.Footer Footer1;
        protected global::System.Web.UI.WebControls.Literal lit;
    }
}
