<%@ Page Language="C#" MasterPageFile="~/Templates/ThreeColumn.master" Inherits="GaltaRia.NewsDetails" %>
<asp:Content ContentPlaceHolderID="cphBreadCrumbs" runat="server"><a href="default.aspx">Home</a> &gt; <a href="newslist.aspx">News</a></asp:Content>
<asp:Content ContentPlaceHolderID="cphMain" runat="server">
    <h2><%= ArticleTitle %></h2>
    <%= ArticlePublishDt %>
    <% if (ImageUrl != "") { %><img class="article-image" src="<%= HttpUtility.HtmlAttributeEncode(ImageUrl) %>" alt="" /><% } %>
    <div class="article-text"><%= ArticleText %></div>
    <a href="mailto:?subject=<%= Server.UrlPathEncode(ArticleTitleSummary) %>&amp;body=<%= Server.UrlEncode(ArticleURL) %>">E-mail this article</a>
</asp:Content>
<asp:Content ContentPlaceHolderID="cphRight" runat="server">
    <asp:Literal ID="litLinks" runat="server" />
</asp:Content>
