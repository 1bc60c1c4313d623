<%@ Page Title="Requests Received by System ID" Language="C#" MasterPageFile="~/WebReports.Master" AutoEventWireup="true" CodeBehind="RequestsReceivedBySystemID.aspx.cs" Inherits="WebReports.Lending.RequestsReceivedBySystemID" %>
<asp:Content ContentPlaceHolderID="BodyPlaceholder" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <wr:ParametersControl ID="parametersControl" runat="server" AskBeginDate="true" AskEndDate="true" AskSitesAndGroups="GroupsBySite" ReportTitle="Requests Received by System ID" />
    <wr:ExportManagerControl ID="ExportManagerControl1" runat="server" FileNamePrefix="LendingRequestsReceivedBySystemID" />
    <asp:UpdateProgress ID="UpdateProgress1" runat="server" AssociatedUpdatePanelID="UpdatePanel1">
        <ProgressTemplate>Updating chart...</ProgressTemplate>
    </asp:UpdateProgress>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <wr:ChartOptionsControl ID="ChartOptionsControl1" runat="server" ChartType="StackedBar" Visible="false" />
            <dx:WebChartControl ID="WebChartControl1" runat="server" Width="800" Height="400" Visible="false" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <dx:ASPxGridView ID="ASPxGridView1" runat="server" Visible="false">
        <Columns>
            <dx:GridViewDataTextColumn FieldName="System ID" />
            <dx:GridViewDataTextColumn FieldName="Articles" />
            <dx:GridViewDataTextColumn FieldName="Loans" />
            <dx:GridViewDataTextColumn FieldName="Total" />
        </Columns>
    </dx:ASPxGridView>
</asp:Content>
