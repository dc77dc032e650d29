<%@ Page Language="C#" MasterPageFile="~/Templates/ThreeColumn.master" Inherits="GaltaRia.newslist" %>
<%@ Register TagPrefix="uc" TagName="ArticleList" Src="~/SearchForms/ArticleListControl.ascx" %>
<asp:Content ContentPlaceHolderID="cphHead" runat="server">
    <script type="text/javascript" src="Scripts/lists.js"></script>
</asp:Content>
<asp:Content ContentPlaceHolderID="cphBreadCrumbs" runat="server"><a href="default.aspx">Home</a> &gt; News</asp:Content>
<asp:Content ContentPlaceHolderID="cphMain" runat="server">
    <h2>News</h2>
    <input type="hidden" id="hdnSearchKey" runat="server" />
    <script type="text/javascript">NewsTabs.keyField = '<%= hdnSearchKey.ClientID %>';</script>
    <div id="articleList"><uc:ArticleList ID="ArticleList" runat="server" /></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="cphRight" runat="server">
    <h3>Categories</h3>
    <asp:Literal ID="litCategories" runat="server" />
</asp:Content>
