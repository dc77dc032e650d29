<%@ Control Language="C#" Inherits="GaltaRia.Views.Home.FeaturedArticle" %>
<div class="featured">
    <h4><a href="NewsDetails.aspx?aid=<%= ArticleID %>"><%= ArticleTitle %></a></h4>
    <% if (FileURL != "") { %><img src="<%= HttpUtility.HtmlAttributeEncode(FileURL.IndexOf("http://") == 0 ? FileURL : GaltaRia.Util.App.ResourceFileSavePath + FileURL) %>" alt="" width="160" /><% } %>
    <p><%= ArticleSummary %></p>
    <% string[] names = { "videos", "audio", "files", "links", "polls", "photo galleries" };
       int[] counts = { VCount, ACount, BCount, RCount, PCount, PGCount };
       for (int i = 0; i < counts.Length; i++) if (counts[i] > 0) { %><span class="count"><%= counts[i] %> <%= names[i] %></span> <% } %>
</div>
