<%@ Page Language="C#" MasterPageFile="~/WebReports.Master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="WebReports._Default" Title="Web Reports" %>
<asp:Content ContentPlaceHolderID="BodyPlaceholder" runat="server">
    <h1>Web Reports</h1>
    <ul>
        <li><a href="Borrowing/Default.aspx">Borrowing</a></li>
        <li><a href="Lending/Default.aspx">Lending</a></li>
        <li><a href="DocumentDelivery/Default.aspx">Document Delivery</a></li>
        <li><a href="Administrative/Default.aspx">Administrative</a></li>
    </ul>
</asp:Content>
