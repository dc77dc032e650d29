<%@ Control Language="C#" Inherits="GaltaRia.Controls.InformationForMenu" %>
<div class="infofor">Information for: <a href="AnnouncementsList.aspx">Students</a> | <a href="CalendarList.aspx">Visitors</a> | <a href="newslist.aspx?arch=1">Alumni</a></div>
