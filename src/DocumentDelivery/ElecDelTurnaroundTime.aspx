<%@ Page Title="Electronic Delivery Turnaround Time" Language="C#" MasterPageFile="~/WebReports.Master" AutoEventWireup="true" CodeBehind="ElecDelTurnaroundTime.aspx.cs" Inherits="WebReports.DocumentDelivery.ElecDelTurnaroundTime" %>
<asp:Content ContentPlaceHolderID="BodyPlaceholder" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <wr:ParametersControl ID="parametersControl" runat="server" AskBeginDate="true" AskEndDate="true" AskSitesAndGroups="Sites" AskDetailedArticles="true" ReportTitle="Electronic Delivery Turnaround Time" />
    <wr:ExportManagerControl ID="ExportManagerControl1" runat="server" FileNamePrefix="DocumentDeliveryElecDelTurnaroundTime" />
    <asp:UpdateProgress ID="UpdateProgress1" runat="server" AssociatedUpdatePanelID="UpdatePanel1">
        <ProgressTemplate>Updating charts...</ProgressTemplate>
    </asp:UpdateProgress>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <wr:ChartOptionsControl ID="ChartOptionsControl1" runat="server" ChartType="Bar" Visible="false" />
            <dx:ASPxPageControl ID="ASPxPageControl1" runat="server">
                <TabPages>
                    <dx:TabPage Text="Articles" runat="server">
                        <asp:Panel ID="Panel1" runat="server">
                            <dx:WebChartControl ID="WebChartControlArticles" runat="server" Width="800" Height="400" />
                            <dx:ASPxGridView ID="ASPxGridViewArticlesBasic" runat="server" />
                            <dx:ASPxGridView ID="ASPxGridViewArticlesDetailed" runat="server" Visible="false" />
                        </asp:Panel>
                    </dx:TabPage>
                </TabPages>
            </dx:ASPxPageControl>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
