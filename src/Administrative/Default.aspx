<%@ Page Language="C#" MasterPageFile="~/WebReports.Master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="WebReports.Administrative.Default" Title="Administrative Reports" %>
<asp:Content ContentPlaceHolderID="BodyPlaceholder" runat="server">
    <h1>Administrative Reports</h1>
    <ul>
        <li><a href="BorrowingInvoicesReceived.aspx">Borrowing Invoices Received</a></li>
        <li><a href="Copyright.aspx">Copyright</a></li>
        <li><a href="CustomersCleared.aspx">Customers Cleared</a></li>
        <li><a href="LendingLibrary.aspx">Lending Library</a></li>
        <li><a href="OutstandingRequests.aspx">Outstanding Requests</a></li>
        <li><a href="RequestsByUsername.aspx">Requests by Username</a></li>
        <li><a href="StaffActivityByUsername.aspx">Staff Activity by Username</a></li>
    </ul>
</asp:Content>
