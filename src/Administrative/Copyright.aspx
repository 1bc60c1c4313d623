<%@ Page Title="Copyright" Language="C#" MasterPageFile="~/WebReports.Master" AutoEventWireup="true" CodeBehind="Copyright.aspx.cs" Inherits="WebReports.Administrative.Copyright" %>
<asp:Content ContentPlaceHolderID="BodyPlaceholder" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <wr:ParametersControl ID="parametersControl" runat="server" AskBeginDate="true" AskEndDate="true" AskSitesAndGroups="GroupsBySite" ReportTitle="Copyright" />
    <wr:ExportManagerControl ID="ExportManagerControl1" runat="server" FileNamePrefix="Copyright" />
    <h3>Finished Requests with Fees</h3>
    <dx:ASPxGridView ID="ASPxGridViewFinished" runat="server" Visible="false" OnCustomColumnDisplayText="CustomColumnDisplayTextEvent_Triggered">
        <Columns>
            <dx:GridViewDataTextColumn FieldName="Transaction Number" />
            <dx:GridViewDataTextColumn FieldName="Journal Name" />
            <dx:GridViewDataTextColumn FieldName="Article Title" />
            <dx:GridViewDataTextColumn FieldName="Lending Library" GroupIndex="0" />
            <dx:GridViewDataTextColumn FieldName="CCC Number" />
            <dx:GridViewDataTextColumn FieldName="Total Fees" />
        </Columns>
    </dx:ASPxGridView>
    <h3>Outstanding Requests with Fees</h3>
    <dx:ASPxGridView ID="ASPxGridViewOutstanding" runat="server" Visible="false" OnCustomColumnDisplayText="CustomColumnDisplayTextEvent_Triggered">
        <Columns>
            <dx:GridViewDataTextColumn FieldName="Transaction Number" />
            <dx:GridViewDataTextColumn FieldName="Journal Name" />
            <dx:GridViewDataTextColumn FieldName="Article Title" />
            <dx:GridViewDataTextColumn FieldName="Lending Library" GroupIndex="0" />
            <dx:GridViewDataTextColumn FieldName="CCC Number" />
            <dx:GridViewDataTextColumn FieldName="Total Fees" />
        </Columns>
    </dx:ASPxGridView>
    <h3>Completed Copyright Orders</h3>
    <dx:ASPxGridView ID="ASPxGridViewCompleted" runat="server" Visible="false" OnCustomColumnDisplayText="CustomColumnDisplayTextEvent_Triggered">
        <Columns>
            <dx:GridViewDataTextColumn FieldName="Transaction Number" />
            <dx:GridViewDataTextColumn FieldName="Journal Name" />
            <dx:GridViewDataTextColumn FieldName="Article Title" />
            <dx:GridViewDataTextColumn FieldName="Lending Library" GroupIndex="0" />
            <dx:GridViewDataTextColumn FieldName="CCC Number" />
            <dx:GridViewDataTextColumn FieldName="Total Fees" />
        </Columns>
    </dx:ASPxGridView>
</asp:Content>
