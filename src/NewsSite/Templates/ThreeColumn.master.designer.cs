namespace GaltaRia.Templates
{
    public partial class ThreeColumn
    {
        protected global::System.Web.UI.WebControls.ContentPlaceHolder cphHead;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder cphBreadCrumbs;
        protected global::GaltaRia.Controls.TopNav TopNav1;
        protected global::GaltaRia.Controls.NewsResultsMenu NewsResultsMenu1;
        protected global::GaltaRia.Controls.SearchNewsMenu SearchNewsMenu1;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder cphMain;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder cphRight;
        protected global::GaltaRia.Controls.Footer Footer1;
    }
}
