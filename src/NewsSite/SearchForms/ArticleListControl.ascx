<%@ Control Language="C#" Inherits="GaltaRia.SearchForms.ArticleListControl" %>
<%= Pagination %>
<asp:Repeater ID="rptList" runat="server" Visible="false">
    <ItemTemplate>
        <div class="article">
            <a href='<%# ResolveUrl("~/NewsDetails.aspx?aid=" + Eval("ArticleID")) %>'><%# Eval("ArticleTitle") %></a>
            <span class="date"><%# Eval("PublishBeginDate", "{0:MM/dd/yyyy}") %></span>
            <p><%# GaltaRia.Util.App.GetPreviewContent(Eval("ArticleText").ToString(), 200) %></p>
        </div>
    </ItemTemplate>
</asp:Repeater>
<asp:Label ID="lblNoRecords" runat="server" Visible="false" Text="No records found." />
