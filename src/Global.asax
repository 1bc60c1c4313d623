<%@ Application Language="C#" CodeBehind="Global.asax.cs" Inherits="WebReports.Global" %>
