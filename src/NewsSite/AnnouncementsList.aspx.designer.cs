namespace GaltaRia
{
    public partial class AnnouncementsList
    {
        protected global::GaltaRia.SearchForms.ArticleListControl ArticleList;
    }
}
