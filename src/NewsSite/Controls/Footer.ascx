<%@ Control Language="C#" Inherits="GaltaRia.Controls.Footer" %>
<div class="footer">College News &middot; <a href="RSSFeed.aspx">Events feed</a></div>
