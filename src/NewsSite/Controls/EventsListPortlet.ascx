<%@ Control Language="C#" Inherits="GaltaRia.Controls.EventsListPortlet" %>
<div class="portlet">
    <h3>Upcoming events</h3>
    <asp:Repeater ID="rptEvents" runat="server">
        <ItemTemplate>
            <div><a href='EventDetails.aspx?eid=<%# Eval("id") %>&amp;selDate=<%# Eval("startdate", "{0:MM/dd/yyyy}") %>'><%# Eval("title") %></a>
                <span class="date"><%# Eval("startdate", "{0:MM/dd/yyyy h:mm tt}") %></span></div>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Label ID="lblNoData" runat="server" Text="No upcoming events." />
    <a href="CalendarList.aspx?date=<%= EventDate %>">Events calendar</a>
</div>
