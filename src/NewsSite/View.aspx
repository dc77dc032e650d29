<%@ Page Language="C#" Inherits="GaltaRia.View" %>
