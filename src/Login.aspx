<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="WebReports.Login" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Web Reports - Log In</title>
</head>
<body>
    <form id="form1" runat="server">
        <h1>Web Reports</h1>
        <asp:Login ID="Login1" runat="server" DisplayRememberMe="false" DestinationPageUrl="~/Default.aspx"
            OnAuthenticate="Login1_Authenticate" OnLoggedIn="Login1_LoggedIn" />
    </form>
</body>
</html>
