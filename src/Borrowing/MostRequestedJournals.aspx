<%@ Page Title="Most Requested Journals" Language="C#" MasterPageFile="~/WebReports.Master" AutoEventWireup="true" CodeBehind="MostRequestedJournals.aspx.cs" Inherits="WebReports.Borrowing.MostRequestedJournals" %>
<asp:Content ContentPlaceHolderID="BodyPlaceholder" runat="server">
    <wr:ParametersControl ID="parametersControl" runat="server" AskBeginDate="true" AskEndDate="true" AskSitesAndGroups="GroupsBySite" AskGroupBy="true" AskNumberOfRequests="true" AskDepartment="true" ReportTitle="Most Requested Journals" />
    <wr:ExportManagerControl ID="ExportManagerControl1" runat="server" FileNamePrefix="MostRequestedJournals" />
    <dx:ASPxGridView ID="ASPxGridView1" runat="server" Visible="false" />
</asp:Content>
