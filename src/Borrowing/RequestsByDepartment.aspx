<%@ Page Title="Requests by Department" Language="C#" MasterPageFile="~/WebReports.Master" AutoEventWireup="true" CodeBehind="RequestsByDepartment.aspx.cs" Inherits="WebReports.Borrowing.RequestsByDepartment" %>
<asp:Content ContentPlaceHolderID="BodyPlaceholder" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <wr:ParametersControl ID="parametersControl" runat="server" AskBeginDate="true" AskEndDate="true" AskSitesAndGroups="Sites" ReportTitle="Requests by Department" />
    <wr:ExportManagerControl ID="ExportManagerControl1" runat="server" FileNamePrefix="RequestsByDepartment" />
    <dx:ASPxGridView ID="ASPxGridView1" runat="server" Visible="false">
        <Columns>
            <dx:GridViewDataTextColumn FieldName="Department" />
            <dx:GridViewDataTextColumn FieldName="Article" />
            <dx:GridViewDataTextColumn FieldName="Loan" />
            <dx:GridViewDataTextColumn FieldName="Total" />
        </Columns>
    </dx:ASPxGridView>
</asp:Content>
