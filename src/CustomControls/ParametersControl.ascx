<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ParametersControl.ascx.cs" Inherits="WebReports.CustomControls.ParametersControl" %>
<dx:ASPxLabel ID="ASPxLabelPrintingReportTitle" runat="server" />
<asp:Table ID="ParametersTable" runat="server" />
<asp:Table ID="ResultsParameterTable" runat="server" Visible="false" />
