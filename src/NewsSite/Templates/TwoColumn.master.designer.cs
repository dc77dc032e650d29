namespace GaltaRia.Templates
{
    public partial class TwoColumn
    {
        protected global::System.Web.UI.WebControls.ContentPlaceHolder cphHead;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder cphBreadCrumbs;
        protected global::GaltaRia.Controls.TopNav TopNav1;
        protected global::GaltaRia.Controls.NewsResultsMenu NewsResultsMenu1;
        protected global::GaltaRia.Controls.SearchNewsMenu SearchNewsMenu1;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder cphLeft;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder cphMain;
        protected global::GaltaRia.Controls.Footer Footer1;
    }
}
