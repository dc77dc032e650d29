<%@ Page Language="C#" Inherits="GaltaRia.Views.Home.Controller" %>
<%@ Register TagPrefix="uc" TagName="FeaturedArticle" Src="~/Views/Home/FeaturedArticle.ascx" %>
<%@ Register TagPrefix="uc" TagName="FeaturedNewsList" Src="~/Views/Home/FeaturedNewsList.ascx" %>
<uc:FeaturedArticle ID="FeaturedArticle1" runat="server" Visible="false" />
<uc:FeaturedNewsList ID="FeaturedNewsList1" runat="server" Visible="false" />
