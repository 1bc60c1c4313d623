<%@ Page Title="Requests from Lending Web" Language="C#" MasterPageFile="~/WebReports.Master" AutoEventWireup="true" CodeBehind="RequestsFromLendingWeb.aspx.cs" Inherits="WebReports.Lending.RequestsFromLendingWeb" %>
<asp:Content ContentPlaceHolderID="BodyPlaceholder" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <wr:ParametersControl ID="parametersControl" runat="server" AskBeginDate="true" AskEndDate="true" AskSitesAndGroups="Sites" ReportTitle="Requests from Lending Web" />
    <wr:ExportManagerControl ID="ExportManagerControl1" runat="server" FileNamePrefix="RequestsFromLendingWeb" />
    <dx:ASPxGridView ID="ASPxGridView1" runat="server" Visible="false">
        <Columns>
            <dx:GridViewDataTextColumn FieldName="Transaction Number" />
            <dx:GridViewDataTextColumn FieldName="Library" GroupIndex="0" />
            <dx:GridViewDataTextColumn FieldName="Request Type" />
            <dx:GridViewDataTextColumn FieldName="Title" />
            <dx:GridViewDataTextColumn FieldName="Status" />
            <dx:GridViewDataTextColumn FieldName="Creation Date" />
        </Columns>
    </dx:ASPxGridView>
</asp:Content>
