<%@ Page Title="Outstanding Requests" Language="C#" MasterPageFile="~/WebReports.Master" AutoEventWireup="true" CodeBehind="OutstandingRequests.aspx.cs" Inherits="WebReports.Administrative.OutstandingRequests" %>
<asp:Content ContentPlaceHolderID="BodyPlaceholder" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <wr:ParametersControl ID="parametersControl" runat="server" AskSitesAndGroups="Sites" AskNumberOfDays="true" ReportTitle="Outstanding Requests" />
    <wr:ExportManagerControl ID="ExportManagerControl1" runat="server" FileNamePrefix="OutstandingRequests" />
    <dx:ASPxGridView ID="ASPxGridView1" runat="server" Visible="false">
        <Columns>
            <dx:GridViewDataTextColumn FieldName="Transaction Number" />
            <dx:GridViewDataTextColumn FieldName="Request Type" />
            <dx:GridViewDataTextColumn FieldName="Title" />
            <dx:GridViewDataTextColumn FieldName="Lending Library" GroupIndex="0" />
            <dx:GridViewDataTextColumn FieldName="Request Sent" />
            <dx:GridViewDataTextColumn FieldName="Days at Request Sent" />
        </Columns>
    </dx:ASPxGridView>
</asp:Content>
