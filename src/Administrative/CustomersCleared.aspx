<%@ Page Title="Customers Cleared" Language="C#" MasterPageFile="~/WebReports.Master" AutoEventWireup="true" CodeBehind="CustomersCleared.aspx.cs" Inherits="WebReports.Administrative.CustomersCleared" %>
<asp:Content ContentPlaceHolderID="BodyPlaceholder" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <wr:ParametersControl ID="parametersControl" runat="server" AskBeginDate="true" AskEndDate="true" AskSitesAndGroups="Sites" ReportTitle="Customers Cleared" />
    <wr:ExportManagerControl ID="ExportManagerControl1" runat="server" FileNamePrefix="CustomersCleared" />
    <dx:ASPxGridView ID="ASPxGridView1" runat="server" Visible="false">
        <Columns>
            <dx:GridViewDataTextColumn FieldName="Username" />
            <dx:GridViewDataTextColumn FieldName="Last Name" />
            <dx:GridViewDataTextColumn FieldName="First Name" />
            <dx:GridViewDataTextColumn FieldName="Status" />
            <dx:GridViewDataTextColumn FieldName="Department" />
            <dx:GridViewDataTextColumn FieldName="Site" />
            <dx:GridViewDataTextColumn FieldName="Creation Date" />
            <dx:GridViewDataTextColumn FieldName="Cleared" GroupIndex="0" />
        </Columns>
    </dx:ASPxGridView>
</asp:Content>
