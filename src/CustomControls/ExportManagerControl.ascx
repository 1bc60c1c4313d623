<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ExportManagerControl.ascx.cs" Inherits="WebReports.CustomControls.ExportManagerControl" %>
<p>
    <asp:Literal ID="LiteralExportOptionsDescText" runat="server" Text="Export to Excel:" />
    <asp:Button ID="ButtonExportAll" runat="server" Text="Everything" OnClick="ButtonExportAll_Click" />
    <asp:Button ID="ButtonExportGrids" runat="server" Text="Grids" OnClick="ButtonExportGrids_Click" />
    <asp:Button ID="ButtonExportCharts" runat="server" Text="Charts" OnClick="ButtonExportCharts_Click" />
    <asp:DropDownList ID="DropDownListExportObjects" runat="server" />
    <asp:Button ID="ButtonSingle" runat="server" Text="Selected" OnClick="ButtonSingle_Click" />
    <dx:ASPxGridViewExporter ID="ExportManagerASPxGridViewExporter" runat="server" />
</p>
