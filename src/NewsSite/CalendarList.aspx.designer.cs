namespace GaltaRia
{
    public partial class CalendarList
    {
        protected global::System.Web.UI.WebControls.Literal lit;
        protected global::System.Web.UI.HtmlControls.HtmlForm frm;
    }
}
