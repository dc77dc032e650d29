<%@ Control Language="C#" Inherits="GaltaRia.Controls.RSSFeeds" %>
<asp:Literal ID="litCatRSS" runat="server" />
<asp:Literal ID="litTagRSS" runat="server" />
