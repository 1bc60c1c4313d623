<%@ Page Language="C#" MasterPageFile="~/WebReports.Master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="WebReports.DocumentDelivery.Default" Title="Document Delivery Reports" %>
<asp:Content ContentPlaceHolderID="BodyPlaceholder" runat="server">
    <h1>Document Delivery Reports</h1>
    <ul>
        <li><a href="CancellationReasons.aspx">Cancellation Reasons</a></li>
        <li><a href="ElecDelTurnaroundTime.aspx">Electronic Delivery Turnaround Time</a></li>
        <li><a href="FillRateStatistics.aspx">Fill Rate Statistics</a></li>
        <li><a href="MostFilledJournals.aspx">Most Filled Journals</a></li>
        <li><a href="RequestsByDepartmentAndUserStatus.aspx">Requests by Department and User Status</a></li>
        <li><a href="RequestsFilledByDay.aspx">Requests Filled by Day</a></li>
        <li><a href="RequestsFinishedAndCancelled.aspx">Requests Finished and Cancelled</a></li>
        <li><a href="RequestsReceivedByDay.aspx">Requests Received by Day</a></li>
        <li><a href="TurnaroundTime.aspx">Turnaround Time</a></li>
    </ul>
</asp:Content>
