<%@ Page Title="Requests Received by Day" Language="C#" MasterPageFile="~/WebReports.Master" AutoEventWireup="true" CodeBehind="RequestReceivedByDay.aspx.cs" Inherits="WebReports.Lending.RequestReceivedByDay" %>
<asp:Content ContentPlaceHolderID="BodyPlaceholder" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <wr:ParametersControl ID="parametersControl" runat="server" AskBeginDate="true" AskEndDate="true" AskSitesAndGroups="GroupsBySite" ReportTitle="Requests Received by Day" />
    <wr:ExportManagerControl ID="ExportManagerControl1" runat="server" FileNamePrefix="LendingRequestsReceivedByDay" />
    <asp:UpdateProgress ID="UpdateProgress1" runat="server" AssociatedUpdatePanelID="UpdatePanel1">
        <ProgressTemplate>Updating chart...</ProgressTemplate>
    </asp:UpdateProgress>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <wr:ChartOptionsControl ID="ChartOptionsControl1" runat="server" ChartType="Line" DefaultLabelSetting="false" Visible="false" />
            <dx:WebChartControl ID="WebChartControl1" runat="server" Width="800" Height="400" Visible="false" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <dx:ASPxGridView ID="ASPxGridView1" runat="server" Visible="false">
        <Columns>
            <dx:GridViewDataTextColumn FieldName="Date" />
            <dx:GridViewDataTextColumn FieldName="Articles" />
            <dx:GridViewDataTextColumn FieldName="Loans" />
            <dx:GridViewDataTextColumn FieldName="Total" />
        </Columns>
    </dx:ASPxGridView>
</asp:Content>
