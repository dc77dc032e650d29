<%@ Control Language="C#" Inherits="GaltaRia.Views.Home.FeaturedNewsList" %>
<%@ Register TagPrefix="uc" TagName="FeaturedArticle" Src="~/Views/Home/FeaturedArticle.ascx" %>
<h3><%= HeadingName %></h3>
<div id="featured<%= CategoryID %>"><uc:FeaturedArticle ID="FeaturedArticle1" runat="server" /></div>
<ul class="featured-news">
    <asp:Repeater ID="rptNews" runat="server">
        <ItemTemplate>
            <li class='<%# Eval("Marker") %>'><a href="javascript:Home.ShowArticle(<%# Eval("ArticleID") %>, <%# CategoryID %>, <%# Eval("Index") %>)"><%# Eval("ArticleTitle") %></a></li>
        </ItemTemplate>
    </asp:Repeater>
</ul>
<asp:Label ID="lblNoData" runat="server" Text="No news in this category." />
