<%@ Page Title="Lending Library" Language="C#" MasterPageFile="~/WebReports.Master" AutoEventWireup="true" CodeBehind="LendingLibrary.aspx.cs" Inherits="WebReports.Administrative.LendingLibrary" %>
<asp:Content ContentPlaceHolderID="BodyPlaceholder" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <wr:ParametersControl ID="parametersControl" runat="server" AskBeginDate="true" AskEndDate="true" AskSitesAndGroups="Sites" AskLibrarySymbol="true" ReportTitle="Lending Library" />
    <wr:ExportManagerControl ID="ExportManagerControl1" runat="server" FileNamePrefix="LendingLibrary" />
    <dx:ASPxGridView ID="ASPxGridView1" runat="server" Visible="false">
        <Columns>
            <dx:GridViewDataTextColumn FieldName="Transaction Number" />
            <dx:GridViewDataTextColumn FieldName="Creation Date" />
            <dx:GridViewDataTextColumn FieldName="Request Type" />
            <dx:GridViewDataTextColumn FieldName="Transaction Status" GroupIndex="0" />
            <dx:GridViewDataTextColumn FieldName="Lending Library" />
            <dx:GridViewDataTextColumn FieldName="Lending String" />
        </Columns>
    </dx:ASPxGridView>
</asp:Content>
