<%@ Control Language="C#" Inherits="GaltaRia.Controls.AnnouncementListPortlet" %>
<div class="portlet">
    <h3><a href="AnnouncementsList.aspx">Announcements</a></h3>
    <asp:Repeater ID="rptAnnouncements" runat="server">
        <ItemTemplate>
            <div><a href='NewsDetails.aspx?aid=<%# Eval("ArticleID") %>'><%# Eval("ArticleTitle") %></a>
                <span class="date"><%# Eval("PublishBeginDate", "{0:MM/dd/yyyy}") %></span></div>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Label ID="lblNoData" runat="server" Text="No announcements." />
</div>
