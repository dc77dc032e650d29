<%@ Page Language="C#" Inherits="GaltaRia.EventRSSFeed" %>
