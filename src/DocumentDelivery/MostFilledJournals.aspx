<%@ Page Title="Most Filled Journals" Language="C#" MasterPageFile="~/WebReports.Master" AutoEventWireup="true" CodeBehind="MostFilledJournals.aspx.cs" Inherits="WebReports.DocumentDelivery.MostFilledJournals" %>
<asp:Content ContentPlaceHolderID="BodyPlaceholder" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <wr:ParametersControl ID="parametersControl" runat="server" AskBeginDate="true" AskEndDate="true" AskSitesAndGroups="Sites" AskNumberOfRequests="true" ReportTitle="Most Filled Journals" />
    <wr:ExportManagerControl ID="ExportManagerControl1" runat="server" FileNamePrefix="DocumentDeliveryMostFilledJournals" />
    <dx:ASPxGridView ID="ASPxGridView1" runat="server" Visible="false" />
</asp:Content>
