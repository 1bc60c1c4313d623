<%@ Page Title="Most Loaned Journals" Language="C#" MasterPageFile="~/WebReports.Master" AutoEventWireup="true" CodeBehind="MostLoanedJournals.aspx.cs" Inherits="WebReports.Lending.MostLoanedJournals" %>
<asp:Content ContentPlaceHolderID="BodyPlaceholder" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <wr:ParametersControl ID="parametersControl" runat="server" AskBeginDate="true" AskEndDate="true" AskSitesAndGroups="GroupsBySite" AskGroupBy="true" AskNumberOfRequests="true" ReportTitle="Most Loaned Journals" />
    <wr:ExportManagerControl ID="ExportManagerControl1" runat="server" FileNamePrefix="LendingMostLoanedJournals" />
    <dx:ASPxGridView ID="ASPxGridView1" runat="server" Visible="false" />
</asp:Content>
