<%@ Page Title="Requests by Department and User Status" Language="C#" MasterPageFile="~/WebReports.Master" AutoEventWireup="true" CodeBehind="RequestsByDepartmentAndUserStatus.aspx.cs" Inherits="WebReports.Borrowing.RequestsByDepartmentAndUserStatus" %>
<asp:Content ContentPlaceHolderID="BodyPlaceholder" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <wr:ParametersControl ID="parametersControl" runat="server" AskBeginDate="true" AskEndDate="true" AskSitesAndGroups="Sites" ReportTitle="Requests by Department and User Status" />
    <wr:ExportManagerControl ID="ExportManagerControl1" runat="server" FileNamePrefix="RequestsByDepartmentAndUserStatus" />
    <dx:ASPxGridView ID="ASPxGridView1" runat="server" Visible="false" />
</asp:Content>
