<%@ Page Title="Who We Lend To" Language="C#" MasterPageFile="~/WebReports.Master" AutoEventWireup="true" CodeBehind="WhoWeLendTo.aspx.cs" Inherits="WebReports.Lending.WhoWeLendTo" %>
<asp:Content ContentPlaceHolderID="BodyPlaceholder" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <wr:ParametersControl ID="parametersControl" runat="server" AskBeginDate="true" AskEndDate="true" AskSitesAndGroups="GroupsBySite" AskNumberOfRequests="true" AskRequestType="true" ReportTitle="Who We Lend To" />
    <wr:ExportManagerControl ID="ExportManagerControl1" runat="server" FileNamePrefix="LendingWhoWeLendTo" />
    <dx:ASPxGridView ID="ASPxGridView1" runat="server" Visible="false">
        <Columns>
            <dx:GridViewDataTextColumn FieldName="Library" GroupIndex="0" />
            <dx:GridViewDataTextColumn FieldName="Library Name" />
            <dx:GridViewDataTextColumn FieldName="Requests Filled" />
        </Columns>
    </dx:ASPxGridView>
</asp:Content>
