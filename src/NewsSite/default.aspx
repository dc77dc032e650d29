<%@ Page Language="C#" Inherits="GaltaRia._default" %>
<%@ Register TagPrefix="pb" Namespace="PeterBlum.PollControl" Assembly="GaltaRia" %>
<%@ Register TagPrefix="uc" TagName="RSSFeeds" Src="~/Controls/RSSFeeds.ascx" %>
<%@ Register TagPrefix="uc" TagName="InformationForMenu" Src="~/Controls/InformationForMenu.ascx" %>
<%@ Register TagPrefix="uc" TagName="AnnouncementList" Src="~/Controls/AnnouncementList.ascx" %>
<%@ Register TagPrefix="uc" TagName="HomePortletPhoto" Src="~/Controls/HomePortletPhoto.ascx" %>
<%@ Register TagPrefix="uc" TagName="EventTabs" Src="~/Controls/EventTabs.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>College News</title>
    <uc:RSSFeeds ID="RSSFeeds1" runat="server" />
    <style type="text/css">.marker { font-weight: bold; }</style>
</head>
<body>
    <uc:TopNav ID="TopNav1" runat="server" />
    <uc:NewsResultsMenu ID="NewsResultsMenu1" runat="server" />
    <uc:InformationForMenu ID="InformationForMenu1" runat="server" />
    <uc:SearchNewsMenu ID="SearchNewsMenu1" runat="server" />
    <uc:AnnouncementList ID="AnnouncementListPortlet1" runat="server" />
    <ul class="tabs">
        <asp:Repeater ID="rptTabHead" runat="server">
            <ItemTemplate><li><a href="javascript:Home.ShowTab(<%# Eval("CategoryID") %>)"><%# Eval("CategoryName") %></a></li></ItemTemplate>
        </asp:Repeater>
        <li><a href="javascript:Home.ShowTab(9999)"><%= GaltaRia.Util.App.PollsHeading %></a></li>
    </ul>
    <asp:Repeater ID="rptTabData" runat="server">
        <ItemTemplate><div class="tab" id="tab<%# Eval("CategoryID") %>" style="display: none"></div></ItemTemplate>
    </asp:Repeater>
    <div class="tab" id="tab9999" style="display: none">
        <h3><%= GaltaRia.Util.App.PollsHeading %></h3>
        <form id="frm" runat="server">
            <pb:Poll ID="ctlPoll" runat="server" Question="How do you get to the college?" Choices="On foot|By bike|By bus or train|By car" />
            <asp:Button ID="cmdBack" runat="server" Text="Back to the poll" OnClick="cmdBack_Click" />
        </form>
    </div>
    <div id="categoryIds" style="display: none"><asp:Literal ID="lit" runat="server" /></div>
    <uc:HomePortletPhoto ID="HomePortletPhoto1" runat="server" />
    <uc:EventTabs ID="EventTabs1" runat="server" />
    <uc:Footer ID="Footer1" runat="server" />
    <script type="text/javascript">
        var Home = {
            load: function (id, query) {
                var x = new XMLHttpRequest();
                x.open('GET', 'Views/Home/Controller.aspx?' + query, true);
                x.onload = function () { document.getElementById(id).innerHTML = x.responseText; };
                x.send();
            },
            ShowTab: function (id) {
                var ids = document.getElementById('categoryIds').textContent.split(',');
                if (id != 9999 && ids.indexOf('' + id) < 0) id = ids[0];
                var tabs = document.querySelectorAll('.tab');
                for (var i = 0; i < tabs.length; i++) tabs[i].style.display = tabs[i].id == 'tab' + id ? '' : 'none';
                if (id != 9999) this.load('tab' + id, 'GetFeaturedArticleList=1&CategoryID=' + id);
            },
            ShowArticle: function (articleId, categoryId, index) {
                this.load('featured' + categoryId, 'GetFeaturedArticle=1&ArticleID=' + articleId + '&CategoryID=' + categoryId + '&Index=' + index);
            }
        };
        Home.ShowTab(<%= ShowTab %>);
    </script>
</body>
</html>
