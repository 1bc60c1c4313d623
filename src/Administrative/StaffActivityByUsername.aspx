<%@ Page Title="Staff Activity by Username" Language="C#" MasterPageFile="~/WebReports.Master" AutoEventWireup="true" CodeBehind="StaffActivityByUsername.aspx.cs" Inherits="WebReports.Administrative.StaffActivityByUsername" %>
<asp:Content ContentPlaceHolderID="BodyPlaceholder" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <wr:ParametersControl ID="parametersControl" runat="server" AskBeginDate="true" AskEndDate="true" AskSitesAndGroups="Sites" AskProcessTypeAll="true" ReportTitle="Staff Activity by Username" />
    <wr:ExportManagerControl ID="ExportManagerControl1" runat="server" FileNamePrefix="StaffActivityByUsername" />
    <dx:ASPxGridView ID="ASPxGridView1" runat="server" Visible="false" />
</asp:Content>
