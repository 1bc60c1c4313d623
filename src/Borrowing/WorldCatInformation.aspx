<%@ Page Title="WorldCat Information" Language="C#" MasterPageFile="~/WebReports.Master" AutoEventWireup="true" CodeBehind="WorldCatInformation.aspx.cs" Inherits="WebReports.Borrowing.WorldCatInformation" %>
<asp:Content ContentPlaceHolderID="BodyPlaceholder" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <wr:ParametersControl ID="parametersControl" runat="server" AskBeginDate="true" AskEndDate="true" AskSitesAndGroups="GroupsBySite" AskWorldCatSearchParameters="true" ReportTitle="WorldCat Information" />
    <wr:ExportManagerControl ID="ExportManagerControl1" runat="server" FileNamePrefix="WorldCatInformation" />
    <dx:ASPxGridView ID="ASPxGridView1" runat="server" Visible="false" />
</asp:Content>
