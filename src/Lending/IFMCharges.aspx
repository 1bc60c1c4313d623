<%@ Page Title="IFM Charges" Language="C#" MasterPageFile="~/WebReports.Master" AutoEventWireup="true" CodeBehind="IFMCharges.aspx.cs" Inherits="WebReports.Lending.IFMCharges" %>
<asp:Content ContentPlaceHolderID="BodyPlaceholder" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <wr:ParametersControl ID="parametersControl" runat="server" AskBeginDate="true" AskEndDate="true" AskSitesAndGroups="GroupsBySite" ReportTitle="IFM Charges" />
    <wr:ExportManagerControl ID="ExportManagerControl1" runat="server" FileNamePrefix="LendingIFMCharges" />
    <dx:ASPxGridView ID="ASPxGridView1" runat="server" Visible="false" OnCustomColumnDisplayText="ASPxGridView1_CustomColumnDisplayText">
        <Columns>
            <dx:GridViewDataTextColumn FieldName="Library" GroupIndex="0" />
            <dx:GridViewDataTextColumn FieldName="Transaction Number" />
            <dx:GridViewDataTextColumn FieldName="Request Type" />
            <dx:GridViewDataTextColumn FieldName="IFM Cost" />
        </Columns>
    </dx:ASPxGridView>
</asp:Content>
