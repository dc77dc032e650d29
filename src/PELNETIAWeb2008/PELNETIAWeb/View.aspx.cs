/*
 * Streams a video file from the resource folder as video/x-flv and records views. The flvfile
 * query value holds a resource ID and a file name separated by the first letter i. A Hashtable
 * kept in session records when each resource was last logged, so SaveVideoLog runs at most once
 * per resource every five minutes within a session.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GaltaRia.Util;
using GaltaRia.Library;

namespace GaltaRia
{
public class View : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request["flvfile"] != null)
        {
            // Splitting with a count of 2 keeps any later i in the file name, so 12imovie.flv
            // gives 12 and movie.flv. A value with no i makes index 1 throw.
            string FileName = Request["flvfile"].Split(new char[] { 'i' }, 2)[1].Trim();
            int resourceId = Convert.ToInt32(Request["flvfile"].Split(new char[] { 'i' }, 2)[0].Trim());
            if (FileName != "")
            {
                if (Session["clickhst"] == null)
                {
                    Hashtable history = Hashtable.Synchronized(new Hashtable());
                    history.Add(resourceId, DateTime.Now);
                    Session["clickhst"] = history;
                    SaveVideoLog(resourceId);
                }
                else
                {
                    Hashtable history = (Hashtable)Session["clickhst"];
                    if (history.Contains(resourceId))
                    {
                        DateTime dt = (DateTime)history[resourceId];
                        TimeSpan ts = DateTime.Now.Subtract(dt);
                        // Views of the same resource within five minutes of the last logged one
                        // are not logged again.
                        if (ts.TotalMinutes > 5)
                        {
                            history[resourceId] = DateTime.Now;
                            Session["clickhst"] = history;
                            SaveVideoLog(resourceId);
                        }
                    }
                    else
                    {
                        history.Add(resourceId, DateTime.Now);
                        Session["clickhst"] = history;
                        SaveVideoLog(resourceId);
                    }
                }
            }
            string folder = System.IO.Path.GetFullPath(Server.MapPath(App.ResourceFileSavePath));
            string filePath = System.IO.Path.GetFullPath(folder + FileName);
            // GetFullPath resolves .. segments, so a name that climbs out of the resource folder
            // produces a path outside it and gets a 404; Response.End stops the request there.
            if (!filePath.StartsWith(folder, StringComparison.Ordinal))
            {
                HttpContext.Current.Response.StatusCode = 404;
                HttpContext.Current.Response.End();
            }

            // Clearing first discards any page output, so only the file bytes are sent.
            HttpContext.Current.Response.Clear();
            HttpContext.Current.Response.ClearContent();
            HttpContext.Current.Response.ContentType = "video/x-flv";
            HttpContext.Current.Response.WriteFile(filePath);
            HttpContext.Current.Response.End();
        }
    }
    private void SaveVideoLog(int pResourceID)
    {
        NewsService service = new NewsService();
        service.SaveVideoLog(pResourceID);
    }
}
}
