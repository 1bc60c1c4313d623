<%@ Page Language="C#" MasterPageFile="~/WebReports.Master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="WebReports.Lending.Default" Title="Lending Reports" %>
<asp:Content ContentPlaceHolderID="BodyPlaceholder" runat="server">
    <h1>Lending Reports</h1>
    <ul>
        <li><a href="FillRateStatistics.aspx">Fill Rate Statistics</a></li>
        <li><a href="IFMCharges.aspx">IFM Charges</a></li>
        <li><a href="MostLoanedJournals.aspx">Most Loaned Journals</a></li>
        <li><a href="MostLoanedMonographs.aspx">Most Loaned Monographs</a></li>
        <li><a href="MostUnfilledJournals.aspx">Most Unfilled Journals</a></li>
        <li><a href="RequestReceivedByDay.aspx">Requests Received by Day</a></li>
        <li><a href="RequestsFilledAndUnfilled.aspx">Requests Filled and Unfilled</a></li>
        <li><a href="RequestsFilledByDay.aspx">Requests Filled by Day</a></li>
        <li><a href="RequestsFromLendingWeb.aspx">Requests from Lending Web</a></li>
        <li><a href="RequestsReceivedBySystemID.aspx">Requests Received by System ID</a></li>
        <li><a href="TurnaroundTime.aspx">Turnaround Time</a></li>
        <li><a href="WhoWeLendTo.aspx">Who We Lend To</a></li>
    </ul>
</asp:Content>
