<%@ Page Language="C#" Inherits="GaltaRia.SearchForms.ArticlesList" %>
<%@ Register TagPrefix="uc" TagName="ArticleList" Src="~/SearchForms/ArticleListControl.ascx" %>
<uc:ArticleList ID="ArticleList" runat="server" />
