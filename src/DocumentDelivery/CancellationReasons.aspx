<%@ Page Title="Cancellation Reasons" Language="C#" MasterPageFile="~/WebReports.Master" AutoEventWireup="true" CodeBehind="CancellationReasons.aspx.cs" Inherits="WebReports.DocumentDelivery.CancellationReasons" %>
<asp:Content ContentPlaceHolderID="BodyPlaceholder" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <wr:ParametersControl ID="parametersControl" runat="server" AskBeginDate="true" AskEndDate="true" AskSitesAndGroups="Sites" ReportTitle="Cancellation Reasons" />
    <wr:ExportManagerControl ID="ExportManagerControl1" runat="server" FileNamePrefix="DocumentDeliveryCancellationReasons" />
    <dx:ASPxGridView ID="ASPxGridView1" runat="server" Visible="false" />
</asp:Content>
