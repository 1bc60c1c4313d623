<%@ Page Title="Most Unfilled Journals" Language="C#" MasterPageFile="~/WebReports.Master" AutoEventWireup="true" CodeBehind="MostUnfilledJournals.aspx.cs" Inherits="WebReports.Lending.MostUnfilledJournals" %>
<asp:Content ContentPlaceHolderID="BodyPlaceholder" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <wr:ParametersControl ID="parametersControl" runat="server" AskBeginDate="true" AskEndDate="true" AskSitesAndGroups="GroupsBySite" AskGroupBy="true" AskNumberOfRequests="true" ReportTitle="Most Unfilled Journals" />
    <wr:ExportManagerControl ID="ExportManagerControl1" runat="server" FileNamePrefix="LendingMostUnfilledJournals" />
    <dx:ASPxGridView ID="ASPxGridView1" runat="server" Visible="false">
        <Columns>
            <dx:GridViewDataTextColumn FieldName="OCLC/System Number" />
            <dx:GridViewDataTextColumn FieldName="ISxN" />
            <dx:GridViewDataTextColumn FieldName="Title" GroupIndex="0" />
            <dx:GridViewDataTextColumn FieldName="Number of Requests" />
        </Columns>
    </dx:ASPxGridView>
</asp:Content>
