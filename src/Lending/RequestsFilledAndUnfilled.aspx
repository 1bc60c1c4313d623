<%@ Page Title="Requests Filled and Unfilled" Language="C#" MasterPageFile="~/WebReports.Master" AutoEventWireup="true" CodeBehind="RequestsFilledAndUnfilled.aspx.cs" Inherits="WebReports.Lending.RequestsFilledAndUnfilled" %>
<asp:Content ContentPlaceHolderID="BodyPlaceholder" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <wr:ParametersControl ID="parametersControl" runat="server" AskBeginDate="true" AskEndDate="true" AskSitesAndGroups="GroupsBySite" AskCustomOption="true" CustomOptionDropDownTitle="Group Results By" CustomOptionDropDownCSV="Request Type,Library,Site" ReportTitle="Requests Filled and Unfilled" />
    <wr:ExportManagerControl ID="ExportManagerControl1" runat="server" FileNamePrefix="LendingRequestsFilledAndUnfilled" />
    <asp:UpdateProgress ID="UpdateProgress1" runat="server" AssociatedUpdatePanelID="UpdatePanel1">
        <ProgressTemplate>Updating charts...</ProgressTemplate>
    </asp:UpdateProgress>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <wr:ChartOptionsControl ID="ChartOptionsControl1" runat="server" ChartType="Pie3D" Visible="false" />
            <dx:WebChartControl ID="WebChartControlFilled" runat="server" Width="400" Height="300" Visible="false" />
            <dx:WebChartControl ID="WebChartControlCancelled" runat="server" Width="400" Height="300" Visible="false" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <p>
        <dx:ASPxLabel ID="ASPxLabelTotalFinished" runat="server" /><br />
        <dx:ASPxLabel ID="ASPxLabelTotalCancelled" runat="server" /><br />
        <dx:ASPxLabel ID="ASPxLabelTotalRequests" runat="server" />
    </p>
    <dx:ASPxGridView ID="ASPxGridView1" runat="server" Visible="false" />
</asp:Content>
