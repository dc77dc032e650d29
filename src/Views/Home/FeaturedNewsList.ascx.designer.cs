namespace GaltaRia.Views.Home
{
    public partial class FeaturedNewsList
    {
        protected FeaturedArticle FeaturedArticle1;

        protected System.Web.UI.WebControls.Repeater rptNews;

        protected System.Web.UI.WebControls.Label lblNoData;
    }
}
