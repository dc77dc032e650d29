namespace GaltaRia
{
    public partial class newslist
    {
        protected global::System.Web.UI.WebControls.Literal litCategories;
        protected global::GaltaRia.SearchForms.ArticleListControl ArticleList;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnSearchKey;
    }
}
