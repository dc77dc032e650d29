<%@ Control Language="C#" Inherits="GaltaRia.Controls.NewsResultsMenu" %>
<ul class="newsmenu">
    <li<%= Highlight == "du" ? " class='selected'" : "" %>><a href="newslist.aspx">News</a> (<a href="newslist.aspx?arch=1">archive</a>)</li>
    <li<%= Highlight == "cal" ? " class='selected'" : "" %>><a href="CalendarList.aspx">Events calendar</a></li>
</ul>
