<%@ Page Title="Requests by Username" Language="C#" MasterPageFile="~/WebReports.Master" AutoEventWireup="true" CodeBehind="RequestsByUsername.aspx.cs" Inherits="WebReports.Administrative.RequestsByUsername" %>
<asp:Content ContentPlaceHolderID="BodyPlaceholder" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <wr:ParametersControl ID="parametersControl" runat="server" AskBeginDate="true" AskEndDate="true" AskSitesAndGroups="Sites" AskProcessType="true" ReportTitle="Requests by Username" />
    <wr:ExportManagerControl ID="ExportManagerControl1" runat="server" FileNamePrefix="RequestsByUsername" />
    <dx:ASPxGridView ID="ASPxGridView1" runat="server" Visible="false">
        <Columns>
            <dx:GridViewDataTextColumn FieldName="Username" />
            <dx:GridViewDataTextColumn FieldName="Status" GroupIndex="0" />
            <dx:GridViewDataTextColumn FieldName="Department" />
            <dx:GridViewDataTextColumn FieldName="Article Requests Received" />
            <dx:GridViewDataTextColumn FieldName="Loan Requests Received" />
            <dx:GridViewDataTextColumn FieldName="Total Requests Received" />
        </Columns>
    </dx:ASPxGridView>
</asp:Content>
