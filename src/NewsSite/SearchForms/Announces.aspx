<%@ Page Language="C#" Inherits="GaltaRia.SearchForms.AnnouncesList" %>
<%@ Register TagPrefix="uc" TagName="ArticleList" Src="~/SearchForms/ArticleListControl.ascx" %>
<uc:ArticleList ID="ArticleList" runat="server" />
