<%@ Page Language="C#" MasterPageFile="~/Templates/TwoColumn.master" Inherits="GaltaRia.EventDetails" %>
<asp:Content ContentPlaceHolderID="cphHead" runat="server">
    <script type="text/javascript" src="Scripts/calendar.js"></script>
</asp:Content>
<asp:Content ContentPlaceHolderID="cphBreadCrumbs" runat="server"><a href="default.aspx">Home</a> &gt; <a href="CalendarList.aspx">Events</a></asp:Content>
<asp:Content ContentPlaceHolderID="cphLeft" runat="server">
    <uc:EventsListPortlet ID="EventsListPortlet1" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="cphMain" runat="server">
    <form id="frm" runat="server">
        <div id="calendar"></div>
        <asp:Literal ID="litEventDetails" runat="server" />
        <div id="eventList"></div>
        <script type="text/javascript">HCal.Show('<%= DefaultDate %>');</script>
    </form>
</asp:Content>
