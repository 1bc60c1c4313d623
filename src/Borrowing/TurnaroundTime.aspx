<%@ Page Title="Turnaround Time" Language="C#" MasterPageFile="~/WebReports.Master" AutoEventWireup="true" CodeBehind="TurnaroundTime.aspx.cs" Inherits="WebReports.Borrowing.TurnaroundTime" %>
<asp:Content ContentPlaceHolderID="BodyPlaceholder" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <wr:ParametersControl ID="parametersControl" runat="server" AskBeginDate="true" AskEndDate="true" AskSitesAndGroups="GroupsBySite" AskDetailedArticles="true" AskDetailedLoans="true" ReportTitle="Turnaround Time" />
    <wr:ExportManagerControl ID="ExportManagerControl1" runat="server" FileNamePrefix="BorrowingTurnaroundTime" />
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
                    <dx:TabPage Text="Loans" runat="server">
                        <asp:Panel ID="Panel2" runat="server">
                            <dx:WebChartControl ID="WebChartControlLoans" runat="server" Width="800" Height="400" />
                            <dx:ASPxGridView ID="ASPxGridViewLoansBasic" runat="server" />
                            <dx:ASPxGridView ID="ASPxGridViewLoansDetailed" runat="server" Visible="false" />
                        </asp:Panel>
                    </dx:TabPage>
                    <dx:TabPage Text="Overall" runat="server">
                        <asp:Panel ID="Panel3" runat="server">
                            <dx:WebChartControl ID="WebChartControlOverall" runat="server" Width="800" Height="400" />
                            <dx:ASPxGridView ID="ASPxGridViewOverallBasic" runat="server" />
                        </asp:Panel>
                    </dx:TabPage>
                    <dx:TabPage Text="Overall With Manual" runat="server">
                        <asp:Panel ID="Panel4" runat="server">
                            <dx:WebChartControl ID="WebChartControlOverallManual" runat="server" Width="800" Height="400" />
                            <dx:ASPxGridView ID="ASPxGridViewOverallManual" runat="server" />
                        </asp:Panel>
                    </dx:TabPage>
                </TabPages>
            </dx:ASPxPageControl>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
