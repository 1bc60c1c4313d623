<%@ Page Language="C#" MasterPageFile="~/WebReports.Master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="WebReports.Borrowing.Default" Title="Borrowing Reports" %>
<asp:Content ContentPlaceHolderID="BodyPlaceholder" runat="server">
    <h1>Borrowing Reports</h1>
    <ul>
        <li><a href="DeliveryTimeDistribution.aspx">Delivery Time Distribution</a></li>
        <li><a href="ElecDelTurnaroundTime.aspx">Electronic Delivery Turnaround Time</a></li>
        <li><a href="FillRateStatistics.aspx">Fill Rate Statistics</a></li>
        <li><a href="JournalsReceivedReport.aspx">Journals Received</a></li>
        <li><a href="MostRequestedJournals.aspx">Most Requested Journals</a></li>
        <li><a href="MostRequestedLoans.aspx">Most Requested Loans</a></li>
        <li><a href="RegisteredUsersByDepartment.aspx">Registered Users by Department</a></li>
        <li><a href="RequestReceivedByDay.aspx">Requests Received by Day</a></li>
        <li><a href="RequestsByDepartment.aspx">Requests by Department</a></li>
        <li><a href="RequestsByDepartmentAndUserStatus.aspx">Requests by Department and User Status</a></li>
        <li><a href="RequestsFinished.aspx">Requests Finished</a></li>
        <li><a href="RequestsFinishedAndCancelled.aspx">Requests Finished and Cancelled</a></li>
        <li><a href="RequestsSentByDay.aspx">Requests Sent by Day</a></li>
        <li><a href="RequestsSentByHour.aspx">Requests Sent by Hour</a></li>
        <li><a href="TurnaroundTime.aspx">Turnaround Time</a></li>
        <li><a href="WhoWeBorrowFrom.aspx">Who We Borrow From</a></li>
        <li><a href="WorldCatInformation.aspx">WorldCat Information</a></li>
    </ul>
</asp:Content>
