<%@ Control Language="C#" Inherits="GaltaRia.Controls.HomePortletPhoto" %>
<div class="portlet photos">
<% foreach (System.Data.DataRow row in pPhotos.Rows) { string url = row["FileURL"].ToString(); %>
    <a href="NewsDetails.aspx?aid=<%= row["ArticleID"] %>"><img src="<%= HttpUtility.HtmlAttributeEncode(url.IndexOf("http://") == 0 ? url : GaltaRia.Util.App.ResourceFileSavePath + url) %>" alt="" title="<%= HttpUtility.HtmlAttributeEncode(row["ArticleTitle"].ToString()) %>" width="120" /></a>
<% } %>
</div>
