<%@ Page Title="Fill Rate Statistics" Language="C#" MasterPageFile="~/WebReports.Master" AutoEventWireup="true" CodeBehind="FillRateStatistics.aspx.cs" Inherits="WebReports.Borrowing.FillRateStatistics" %>
<asp:Content ContentPlaceHolderID="BodyPlaceholder" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <wr:ParametersControl ID="parametersControl" runat="server" AskBeginDate="true" AskEndDate="true" AskSitesAndGroups="GroupsBySite" ReportTitle="Fill Rate Statistics" />
    <wr:ExportManagerControl ID="ExportManagerControl1" runat="server" FileNamePrefix="BorrowingFillRateStatistics" />
    <asp:UpdateProgress ID="UpdateProgress2" runat="server" AssociatedUpdatePanelID="UpdatePanel2">
        <ProgressTemplate>Updating charts...</ProgressTemplate>
    </asp:UpdateProgress>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <wr:ChartOptionsControl ID="ChartOptionsControl1" runat="server" ChartType="Pie3D" Visible="false" />
            <dx:WebChartControl ID="WebChartControlArticles" runat="server" Width="400" Height="300" Visible="false" />
            <dx:WebChartControl ID="WebChartControlLoans" runat="server" Width="400" Height="300" Visible="false" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <dx:ASPxGridView ID="ASPxGridViewResults" runat="server" Visible="false" />
    <dx:ASPxGridViewExporter ID="ASPxGridViewExporter1" runat="server" GridViewID="ASPxGridViewResults" />
</asp:Content>
