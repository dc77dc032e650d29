<%@ Page Language="C#" MasterPageFile="~/Templates/TwoColumn.master" Inherits="GaltaRia.CalendarList" %>
<asp:Content ContentPlaceHolderID="cphHead" runat="server">
    <script type="text/javascript" src="Scripts/calendar.js"></script>
</asp:Content>
<asp:Content ContentPlaceHolderID="cphBreadCrumbs" runat="server"><a href="default.aspx">Home</a> &gt; Events</asp:Content>
<asp:Content ContentPlaceHolderID="cphLeft" runat="server">
    <uc:EventsListPortlet ID="EventsListPortlet1" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="cphMain" runat="server">
    <form id="frm" runat="server">
        <div id="calendar"></div>
        <div id="eventList"><asp:Literal ID="lit" runat="server" /></div>
        <script type="text/javascript">HCal.Show('<%= DefaultDate %>');</script>
    </form>
</asp:Content>
