/*
 * Renders one news article page: title, posting date, cleaned body, main image, Flash video and
 * audio players, and a list of related links. Page_Load requires an aid query value and redirects
 * to default.aspx without one. It then calls GetArticle and builds ArticleURL from the request's
 * host, path and query string. GetArticle reads a ten-table DataSet from NewsService and fills the
 * public string fields and the litLinks literal. It uses the helper methods to format the date,
 * build the player scripts and normalise link URLs.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using GaltaRia.Library;
using GaltaRia.Util;

namespace GaltaRia
{
public class NewsDetails : System.Web.UI.Page
{
    protected Literal litLinks;
    /// <summary>
    /// These public fields start empty and stay empty when the matching table has no rows.
    /// </summary>
    public string ImageUrl = "";
    public string VideoURL = "";
    public string ArticleTitle = "";
    public string ArticleText = "";
    public string ArticlePublishDt = "";
    public string ArticleURL = "";
    public string ArticleTitleSummary = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request["aid"] != null)
        {
            // Int32.Parse throws on a non-numeric aid.
            GetArticle(Int32.Parse(Request["aid"]));
            if (Request.ServerVariables["HTTPS"] == "") { ArticleURL = "http://"; }
            else ArticleURL = "http://";
            ArticleURL += Request.ServerVariables["HTTP_HOST"];
            ArticleURL += Request.ServerVariables["PATH_INFO"];
            if (Request.ServerVariables["QUERY_STRING"] != "")
            {
                ArticleURL = ArticleURL + "?" + Request.ServerVariables["QUERY_STRING"];
            }
        }
        else
        {
            Response.Redirect("default.aspx");
        }
    }
    private void GetArticle(int ArticleID)
    {
        NewsService service = new NewsService();
        DataSet dsArticle = service.GetArticleDetails(ArticleID);
        // Tables are read by position, so the service must return them in this order, and a
        // DataSet with fewer than ten tables throws IndexOutOfRangeException.
        DataTable dtArticle = dsArticle.Tables[0];
        DataTable dtVideoLink = dsArticle.Tables[1];
        DataTable dtAudioLink = dsArticle.Tables[2];
        DataTable dtPollLink = dsArticle.Tables[3];
        DataTable dtLinkLink = dsArticle.Tables[4];
        DataTable dtFileLink = dsArticle.Tables[5];
        DataTable dtPhotoGallery = dsArticle.Tables[6];
        DataTable dtPictureLink = dsArticle.Tables[7];
        DataTable dtMainPicture = dsArticle.Tables[8];
        DataTable dtPictureLink3 = dsArticle.Tables[9];
        if (dtArticle.Rows.Count > 0)
        {
            ArticleTitle = dtArticle.Rows[0]["ArticleTitle"].ToString();
            // Titles longer than 75 characters are cut to their first 70. For example, an
            // 80-character title becomes 70 characters, while a 73-character title stays whole.
            // Apostrophes are then removed from the summary.
            ArticleTitleSummary = ArticleTitle.Length > 75 ? ArticleTitle.Substring(0, 70) : ArticleTitle;
            ArticleTitleSummary = ArticleTitleSummary.Replace("'", "");
            LoadDTString(dtArticle.Rows[0]["PublishBeginDate"].ToString());
            // The body is appended rather than assigned, so it adds to whatever ArticleText
            // already holds, which is empty on a fresh request.
            ArticleText = ArticleText + GetArticleContent(dtArticle.Rows[0]["ArticleText"].ToString());
        }

        // Cleared first because every section below appends to it with +=.
        litLinks.Text = "";

        // Each video row gets its own player; the row index makes the player div ids distinct and
        // puts the Video heading above the first player only.
        for (int i = 0; i < dtVideoLink.Rows.Count; i++)
        {
           litLinks.Text += GetVideoContent(i, Convert.ToInt32(dtVideoLink.Rows[i]["ResourceID"]), dtVideoLink.Rows[i]["FileURL"].ToString(), dtVideoLink.Rows[i]["ResourceName"].ToString());
        }

        // Only the first audio row is rendered, because GetAudioContent always writes into the
        // fixed player3 div.
        if (dtAudioLink.Rows.Count > 0)
        {
           litLinks.Text += GetAudioContent(dtAudioLink.Rows[0]["FileURL"].ToString(), dtAudioLink.Rows[0]["ResourceName"].ToString());
        }

        if (dtMainPicture.Rows.Count > 0)
        {
            ImageUrl = dtMainPicture.Rows[0]["FileURL"].ToString();
            if (ImageUrl.IndexOf("http://") != 0)
            {
                ImageUrl = App.ResourceFileSavePath + ImageUrl;
            }
        }
       
        // The Related Links heading and list are emitted only when at least one of the four link
        // tables has rows.
        if (dtLinkLink.Rows.Count > 0 || dtFileLink.Rows.Count > 0 || dtPhotoGallery.Rows.Count > 0 || dtPictureLink.Rows.Count > 0)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("<strong><span style='color: #477D99; font-family: Tahoma'>Related Links</span></strong><br /><ul>");
            if (dtLinkLink.Rows.Count > 0)
            {
                for (int i = 0; i < dtLinkLink.Rows.Count; i++)
                {
                    // Names are HTML-encoded and URLs attribute-encoded because both come from the
                    // database and are placed into markup and a single-quoted href.
                    sb.AppendFormat("<li><a href='{1}'>{0}</a></li>", HttpUtility.HtmlEncode(dtLinkLink.Rows[i]["ResourceName"].ToString()), HttpUtility.HtmlAttributeEncode(GetLinkURL(dtLinkLink.Rows[i]["FileURL"].ToString())));
                }
            }
            if (dtFileLink.Rows.Count > 0)
            {
                for (int i = 0; i < dtFileLink.Rows.Count; i++)
                {
                    sb.AppendFormat("<li><a href='{1}'>{0}</a></li>", HttpUtility.HtmlEncode(dtFileLink.Rows[i]["ResourceName"].ToString()), HttpUtility.HtmlAttributeEncode(GetLinkURL(dtFileLink.Rows[i]["FileURL"].ToString())));
                }
            }
            if (dtPhotoGallery.Rows.Count > 0)
            {
                for (int i = 0; i < dtPhotoGallery.Rows.Count; i++)
                {
                    sb.AppendFormat("<li><a href='{1}'>{0}</a></li>", HttpUtility.HtmlEncode(dtPhotoGallery.Rows[i]["ResourceName"].ToString()), HttpUtility.HtmlAttributeEncode(GetLinkURL(dtPhotoGallery.Rows[i]["FileURL"].ToString())));
                }
            }
            if (dtPictureLink.Rows.Count > 0)
            {
                for (int i = 0; i < dtPictureLink.Rows.Count; i++)
                {
                    sb.AppendFormat("<li><a href='{1}'>{0}</a></li>", HttpUtility.HtmlEncode(dtPictureLink.Rows[i]["ResourceName"].ToString()), HttpUtility.HtmlAttributeEncode(GetLinkURL(dtPictureLink.Rows[i]["FileURL"].ToString())));
                }
            }
            sb.AppendFormat("</ul><br />");
            litLinks.Text += sb.ToString();
        }
    }
    /// <summary>
    /// Writes into ArticlePublishDt instead of returning a value, and an empty date leaves the
    /// field empty. DateTime.Parse uses the current culture and throws on text it cannot read.
    /// </summary>
    private void LoadDTString(string PublishDT)
    {
        if (PublishDT != null && PublishDT != "")
        {
            DateTime dt = DateTime.Parse(PublishDT);
            this.ArticlePublishDt = "<i>Posted on " + dt.ToString("dddd, MMMM dd, yyyy") + "</i><br /><br />";
        }
    }

    /// <summary>
    /// index keeps the div ids unique across videos (player0, player1, ...), and only index 0 adds
    /// the Video heading.
    /// </summary>
    private string GetVideoContent(int index, int ResourceID, string FileUrl,string ResName)
    {
        StringBuilder sb = new StringBuilder();

        if (index == 0)
        {
            sb.AppendFormat("<strong><span style='color: #477D99; font-family: Tahoma'>Video</span></strong><br />");
        }
        sb.AppendFormat("{0}<br><div style='padding: 4px 4px 4px 4px;'></div>", HttpUtility.HtmlEncode(ResName));
        sb.AppendFormat("<div id='player{0}'></div>", index);
        sb.AppendFormat("<script type='text/javascript'>");
        sb.AppendFormat("var so = new SWFObject('Resources/flvplayer.swf','player','192','145','7');");
        sb.AppendFormat("so.addParam('allowfullscreen','true');");
        // The player's file points at View.aspx with flvfile set to the resource ID, the letter i,
        // then the file URL, so 12 and movie.flv give 12imovie.flv. View splits on the first i to
        // recover both parts.
        sb.AppendFormat("so.addVariable('file', '{0}?flvfile={1}i{2}');", "../View.aspx", ResourceID, HttpUtility.JavaScriptStringEncode(FileUrl));
        sb.AppendFormat("so.addVariable('displayheight','125');");
        sb.AppendFormat("so.write('player{0}');</script><br />", index);

        return sb.ToString();
    }
    /// <summary>
    /// Builds a single audio player in the fixed player3 div and loads the file from the relative
    /// Resources/ folder.
    /// </summary>
    private string GetAudioContent(string FileUrl,string ResName)
    {
        StringBuilder sb = new StringBuilder();

        sb.AppendFormat("<strong><span style='color: #477D99; font-family: Tahoma'>Audio</span></strong><br />");
        sb.AppendFormat("{0}<br><div style='padding: 4px 4px 4px 4px;'></div>", HttpUtility.HtmlEncode(ResName));
        sb.AppendFormat("<div id='player3'></div><script type='text/javascript'> ");
        sb.AppendFormat("var s3 = new SWFObject('Resources/mp3player.swf', 'line', '192', '20', '7');");
        // JavaScriptStringEncode keeps quotes in the file name from ending the single-quoted
        // script string.
        sb.AppendFormat("s3.addVariable('file','Resources/{0}');", HttpUtility.JavaScriptStringEncode(FileUrl));
        sb.AppendFormat("s3.addVariable('repeat','false');");
        sb.AppendFormat("s3.addVariable('showdigits','true');");
        sb.AppendFormat("s3.addVariable('showdownload','false');");
        sb.AppendFormat("s3.addVariable('width','192');");
        sb.AppendFormat("s3.addVariable('height','20');");
        sb.AppendFormat("s3.write('player3');</script><br />");


        return sb.ToString();
    }
    private string GetArticleContent(string Content)
    {
        return App.CleanHtml(Content);
    }
    private string GetLinkURL(string LinkURL)
    {
        if (LinkURL == null) return "#";
        if (LinkURL.Trim().Length == 0) return "#";
        if (LinkURL.Trim().IndexOf("http://", StringComparison.OrdinalIgnoreCase) == 0) return LinkURL;
        if (LinkURL.Trim().IndexOf("https://", StringComparison.OrdinalIgnoreCase) == 0) return LinkURL;
        return "http://" + LinkURL;
    }
}
}
