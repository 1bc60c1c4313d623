<%@ Page Title="Registered Users by Department" Language="C#" MasterPageFile="~/WebReports.Master" AutoEventWireup="true" CodeBehind="RegisteredUsersByDepartment.aspx.cs" Inherits="WebReports.Borrowing.RegisteredUsersByDepartment" %>
<asp:Content ContentPlaceHolderID="BodyPlaceholder" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <wr:ParametersControl ID="parametersControl" runat="server" AskUserStatuses="true" AskIncludeDisavowed="true" AskDepartment="true" ReportTitle="Registered Users by Department" />
    <wr:ExportManagerControl ID="ExportManagerControl1" runat="server" FileNamePrefix="RegisteredUsersByDepartment" />
    <p>
        <dx:ASPxLabel ID="ASPxLabelReportNotice" runat="server" /><br />
        <dx:ASPxLabel ID="ASPxLabelElecDelStats" runat="server" />
    </p>
    <dx:ASPxGridView ID="ASPxGridView1" runat="server" Visible="false" OnCustomSummaryCalculate="ASPxGridView1_CustomSummaryCalculate" />
    <asp:UpdateProgress ID="UpdateProgress2" runat="server" AssociatedUpdatePanelID="UpdatePanel2">
        <ProgressTemplate>Updating charts...</ProgressTemplate>
    </asp:UpdateProgress>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <wr:ChartOptionsControl ID="ChartOptionsControl1" runat="server" ChartType="Pie3D" Visible="false" />
            <asp:Table ID="ChartsTable" runat="server" Width="100%" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
