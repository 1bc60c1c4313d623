<%@ Page Title="Borrowing Invoices Received" Language="C#" MasterPageFile="~/WebReports.Master" AutoEventWireup="true" CodeBehind="BorrowingInvoicesReceived.aspx.cs" Inherits="WebReports.Administrative.BorrowingInvoicesReceived" %>
<asp:Content ContentPlaceHolderID="BodyPlaceholder" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <wr:ParametersControl ID="parametersControl" runat="server" AskBeginDate="true" AskEndDate="true" AskSitesAndGroups="GroupsBySite" ReportTitle="Borrowing Invoices Received" />
    <wr:ExportManagerControl ID="ExportManagerControl1" runat="server" FileNamePrefix="BorrowingInvoicesReceived" />
    <dx:ASPxGridView ID="ASPxGridView1" runat="server" Visible="false" OnCustomColumnDisplayText="ASPxGridView1_CustomColumnDisplayText">
        <Columns>
            <dx:GridViewDataTextColumn FieldName="Invoice Number" />
            <dx:GridViewDataTextColumn FieldName="Transaction Number" />
            <dx:GridViewDataTextColumn FieldName="Lending Library" GroupIndex="0" />
            <dx:GridViewDataTextColumn FieldName="Invoice Date" />
            <dx:GridViewDataTextColumn FieldName="Item Amount" />
            <dx:GridViewDataTextColumn FieldName="Other Fees" />
        </Columns>
    </dx:ASPxGridView>
</asp:Content>
