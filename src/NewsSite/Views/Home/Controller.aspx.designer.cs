namespace GaltaRia.Views.Home
{
    public partial class Controller
    {
        protected FeaturedArticle FeaturedArticle1;
        protected FeaturedNewsList FeaturedNewsList1;
    }
}
