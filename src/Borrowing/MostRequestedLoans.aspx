<%@ Page Title="Most Requested Loans" Language="C#" MasterPageFile="~/WebReports.Master" AutoEventWireup="true" CodeBehind="MostRequestedLoans.aspx.cs" Inherits="WebReports.Borrowing.MostRequestedLoans" %>
<asp:Content ContentPlaceHolderID="BodyPlaceholder" runat="server">
    <wr:ParametersControl ID="parametersControl" runat="server" AskBeginDate="true" AskEndDate="true" AskSitesAndGroups="GroupsBySite" AskNumberOfRequests="true" ReportTitle="Most Requested Loans" />
    <wr:ExportManagerControl ID="ExportManagerControl1" runat="server" FileNamePrefix="MostRequestedLoans" />
    <dx:ASPxGridView ID="ASPxGridView1" runat="server" Visible="false" />
</asp:Content>
