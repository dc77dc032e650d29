<%@ Page Language="C#" MasterPageFile="~/Templates/ThreeColumn.master" Inherits="GaltaRia.AnnouncementsList" %>
<%@ Register TagPrefix="uc" TagName="ArticleList" Src="~/SearchForms/ArticleListControl.ascx" %>
<asp:Content ContentPlaceHolderID="cphHead" runat="server">
    <script type="text/javascript" src="Scripts/lists.js"></script>
</asp:Content>
<asp:Content ContentPlaceHolderID="cphBreadCrumbs" runat="server"><a href="default.aspx">Home</a> &gt; Announcements</asp:Content>
<asp:Content ContentPlaceHolderID="cphMain" runat="server">
    <h2>Announcements</h2>
    <div id="articleList"><uc:ArticleList ID="ArticleList" runat="server" /></div>
</asp:Content>
