<%@ Page Title="Requests Finished" Language="C#" MasterPageFile="~/WebReports.Master" AutoEventWireup="true" CodeBehind="RequestsFinished.aspx.cs" Inherits="WebReports.Borrowing.RequestsFinished" %>
<asp:Content ContentPlaceHolderID="BodyPlaceholder" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <wr:ParametersControl ID="parametersControl" runat="server" AskBeginDate="true" AskEndDate="true" AskSitesAndGroups="GroupsBySite" AskCustomOption="true" CustomOptionDropDownTitle="Group Results By" CustomOptionDropDownCSV="Request Type,Department,User Status,Lender,Site" ReportTitle="Requests Finished" />
    <wr:ExportManagerControl ID="ExportManagerControl1" runat="server" FileNamePrefix="RequestsFinished" />
    <dx:ASPxGridView ID="ASPxGridView1" runat="server" Visible="false" />
</asp:Content>
