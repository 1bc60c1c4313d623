<%@ Page Title="Journals Received" Language="C#" MasterPageFile="~/WebReports.Master" AutoEventWireup="true" CodeBehind="JournalsReceivedReport.aspx.cs" Inherits="WebReports.Borrowing.JournalsReceived" %>
<asp:Content ContentPlaceHolderID="BodyPlaceholder" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <wr:ParametersControl ID="parametersControl" runat="server" AskBeginDate="true" AskEndDate="true" AskSitesAndGroups="GroupsBySite" AskNumberOfRequests="true" ReportTitle="Journals Received" />
    <wr:ExportManagerControl ID="ExportManagerControl1" runat="server" FileNamePrefix="JournalsReceived" />
    <dx:ASPxGridView ID="ASPxGridView1" runat="server" Visible="false" />
</asp:Content>
