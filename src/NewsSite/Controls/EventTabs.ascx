<%@ Control Language="C#" Inherits="GaltaRia.Controls.EventTabs" %>
<div class="portlet eventtabs">
    <h3>This week's events</h3>
<% for (int i = 0; i < Data.Tables.Count; i++) { %>
    <a href="javascript:EventTabs.Show(<%= i %>)"><%= DateTime.Today.AddDays(i).ToString("ddd dd") %></a>
<% } %>
<% for (int i = 0; i < Data.Tables.Count; i++) { string day = DateTime.Today.AddDays(i).ToString("MM/dd/yyyy"); %>
    <div class="eventday" id="eventday<%= i %>"<%= i == 0 ? "" : " style='display: none'" %>>
    <% foreach (System.Data.DataRow row in Data.Tables[i].Rows) { %>
        <div><a href="EventDetails.aspx?eid=<%= row["id"] %>&amp;selDate=<%= day %>"><%= row["title"] %></a></div>
    <% } %>
    <% if (Data.Tables[i].Rows.Count == 0) { %>No events on <%= day %>.<% } %>
    </div>
<% } %>
    <script type="text/javascript">
        var EventTabs = { Show: function (n) { for (var i = 0; i < 7; i++) document.getElementById('eventday' + i).style.display = i == n ? '' : 'none'; } };
    </script>
</div>
