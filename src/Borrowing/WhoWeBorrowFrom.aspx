<%@ Page Title="Who We Borrow From" Language="C#" MasterPageFile="~/WebReports.Master" AutoEventWireup="true" CodeBehind="WhoWeBorrowFrom.aspx.cs" Inherits="WebReports.Borrowing.WhoWeBorrowFrom" %>
<asp:Content ContentPlaceHolderID="BodyPlaceholder" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <wr:ParametersControl ID="parametersControl" runat="server" AskBeginDate="true" AskEndDate="true" AskSitesAndGroups="GroupsBySite" AskNumberOfRequests="true" AskRequestType="true" ReportTitle="Who We Borrow From" />
    <wr:ExportManagerControl ID="ExportManagerControl1" runat="server" FileNamePrefix="WhoWeBorrowFrom" />
    <dx:ASPxGridView ID="ASPxGridView1" runat="server" Visible="false" />
</asp:Content>
