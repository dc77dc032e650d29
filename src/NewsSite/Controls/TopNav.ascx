<%@ Control Language="C#" Inherits="GaltaRia.Controls.TopNav" %>
<div class="topnav"><a href="default.aspx">Home</a> | <a href="newslist.aspx">News</a> | <a href="AnnouncementsList.aspx">Announcements</a> | <a href="CalendarList.aspx">Events</a></div>
