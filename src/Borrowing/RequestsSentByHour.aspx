<%@ Page Title="Requests Sent by Hour" Language="C#" MasterPageFile="~/WebReports.Master" AutoEventWireup="true" CodeBehind="RequestsSentByHour.aspx.cs" Inherits="WebReports.Borrowing.RequestsSentByHour" %>
<asp:Content ContentPlaceHolderID="BodyPlaceholder" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <wr:ParametersControl ID="parametersControl" runat="server" AskBeginDate="true" AskEndDate="true" AskSitesAndGroups="Sites" ReportTitle="Requests Sent by Hour" />
    <wr:ExportManagerControl ID="ExportManagerControl1" runat="server" FileNamePrefix="RequestsSentByHour" />
    <asp:UpdateProgress ID="UpdateProgress1" runat="server" AssociatedUpdatePanelID="UpdatePanel1">
        <ProgressTemplate>Updating chart...</ProgressTemplate>
    </asp:UpdateProgress>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <wr:ChartOptionsControl ID="ChartOptionsControl1" runat="server" ChartType="StackedArea" DefaultLabelSetting="false" Visible="false" />
            <dx:WebChartControl ID="WebChartControl1" runat="server" Width="800" Height="400" Visible="false" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <dx:ASPxGridView ID="ASPxGridView1" runat="server" Visible="false">
        <Columns>
            <dx:GridViewDataTextColumn FieldName="Hour" />
            <dx:GridViewDataTextColumn FieldName="Sunday" />
            <dx:GridViewDataTextColumn FieldName="Monday" />
            <dx:GridViewDataTextColumn FieldName="Tuesday" />
            <dx:GridViewDataTextColumn FieldName="Wednesday" />
            <dx:GridViewDataTextColumn FieldName="Thursday" />
            <dx:GridViewDataTextColumn FieldName="Friday" />
            <dx:GridViewDataTextColumn FieldName="Saturday" />
            <dx:GridViewDataTextColumn FieldName="Total" />
        </Columns>
    </dx:ASPxGridView>
</asp:Content>
