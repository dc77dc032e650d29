namespace GaltaRia.SearchForms
{
    public partial class ArticleListControl
    {
        protected global::System.Web.UI.WebControls.Repeater rptList;
        protected global::System.Web.UI.WebControls.Label lblNoRecords;
    }
}
