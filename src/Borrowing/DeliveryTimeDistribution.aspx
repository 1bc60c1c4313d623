<%@ Page Title="Delivery Time Distribution" Language="C#" MasterPageFile="~/WebReports.Master" AutoEventWireup="true" CodeBehind="DeliveryTimeDistribution.aspx.cs" Inherits="WebReports.Borrowing.DeliveryTimeDistribution" %>
<asp:Content ContentPlaceHolderID="BodyPlaceholder" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <wr:ParametersControl ID="parametersControl" runat="server" AskSitesAndGroups="GroupsBySite" AskMonth="true" AskYear="true" ReportTitle="Delivery Time Distribution" />
    <wr:ExportManagerControl ID="ExportManagerControl1" runat="server" FileNamePrefix="DeliveryTimeDistribution" />
    <asp:UpdateProgress ID="UpdateProgress1" runat="server" AssociatedUpdatePanelID="UpdatePanel1">
        <ProgressTemplate>Updating chart...</ProgressTemplate>
    </asp:UpdateProgress>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <wr:ChartOptionsControl ID="ChartOptionsControl1" runat="server" ChartType="Line3D" DefaultLabelSetting="false" Visible="false" />
            <dx:WebChartControl ID="WebChartControlDistribution" runat="server" Width="800" Height="400" Visible="false" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdateProgress ID="UpdateProgress2" runat="server" AssociatedUpdatePanelID="UpdatePanel2">
        <ProgressTemplate>Updating chart...</ProgressTemplate>
    </asp:UpdateProgress>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <wr:ChartOptionsControl ID="ChartOptionsControl2" runat="server" ChartType="Line3D" DefaultLabelSetting="false" Visible="false" />
            <dx:WebChartControl ID="WebChartControlCumulativePercentage" runat="server" Width="800" Height="400" Visible="false" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
