<%@ Control Language="C#" Inherits="GaltaRia.Controls.SearchNewsMenu" %>
<form class="newssearch" action="newslist.aspx" method="get">
    <input type="text" name="keys" placeholder="Keywords" />
    Since <input type="date" name="fltr" />
    <input type="submit" value="Search news" />
</form>
