<%@ Page Title="Requests Finished and Cancelled" Language="C#" MasterPageFile="~/WebReports.Master" AutoEventWireup="true" CodeBehind="RequestsFinishedAndCancelled.aspx.cs" Inherits="WebReports.DocumentDelivery.RequestsFinishedAndCancelled" %>
<asp:Content ContentPlaceHolderID="BodyPlaceholder" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <wr:ParametersControl ID="parametersControl" runat="server" AskBeginDate="true" AskEndDate="true" AskSitesAndGroups="Sites" AskCustomOption="true" CustomOptionDropDownTitle="Group Results By" CustomOptionDropDownCSV="Request Type,Department,User Status,Site" ReportTitle="Requests Finished and Cancelled" />
    <wr:ExportManagerControl ID="ExportManagerControl1" runat="server" FileNamePrefix="DocumentDeliveryRequestsFinishedAndCancelled" />
    <asp:UpdateProgress ID="UpdateProgress1" runat="server" AssociatedUpdatePanelID="UpdatePanel1">
        <ProgressTemplate>Updating charts...</ProgressTemplate>
    </asp:UpdateProgress>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <wr:ChartOptionsControl ID="ChartOptionsControl1" runat="server" ChartType="Pie3D" Visible="false" />
            <dx:WebChartControl ID="WebChartControlFinished" runat="server" Width="400" Height="300" Visible="false" />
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
