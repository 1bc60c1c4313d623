<%@ Page Title="Requests Sent by Day" Language="C#" MasterPageFile="~/WebReports.Master" AutoEventWireup="true" CodeBehind="RequestsSentByDay.aspx.cs" Inherits="WebReports.Borrowing.RequestsSentByDay" %>
<asp:Content ContentPlaceHolderID="BodyPlaceholder" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <wr:ParametersControl ID="parametersControl" runat="server" AskBeginDate="true" AskEndDate="true" AskSitesAndGroups="Sites" AskIncludeDuplicates="true" ReportTitle="Requests Sent by Day" />
    <wr:ExportManagerControl ID="ExportManagerControl1" runat="server" FileNamePrefix="RequestsSentByDay" />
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
            <dx:GridViewDataTextColumn FieldName="Article" />
            <dx:GridViewDataTextColumn FieldName="Loan" />
            <dx:GridViewDataTextColumn FieldName="Total" />
        </Columns>
    </dx:ASPxGridView>
</asp:Content>
