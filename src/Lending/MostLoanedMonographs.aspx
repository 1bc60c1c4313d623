<%@ Page Title="Most Loaned Monographs" Language="C#" MasterPageFile="~/WebReports.Master" AutoEventWireup="true" CodeBehind="MostLoanedMonographs.aspx.cs" Inherits="WebReports.Lending.MostLoanedMonographs" %>
<asp:Content ContentPlaceHolderID="BodyPlaceholder" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <wr:ParametersControl ID="parametersControl" runat="server" AskBeginDate="true" AskEndDate="true" AskSitesAndGroups="GroupsBySite" AskGroupBy="true" AskNumberOfRequests="true" ReportTitle="Most Loaned Monographs" />
    <wr:ExportManagerControl ID="ExportManagerControl1" runat="server" FileNamePrefix="LendingMostLoanedMonographs" />
    <dx:ASPxGridView ID="ASPxGridView1" runat="server" Visible="false" />
</asp:Content>
