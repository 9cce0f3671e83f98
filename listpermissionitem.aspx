<%@ Page Language="C#" AutoEventWireup="true" Inherits="listPermissionItem" %>
<html>
<head id="Head1" runat="server"></head>
<body>
<form id="frmPermissionSetting" runat="server">
<asp:Label ID="Label1" runat="server" />
<asp:DropDownList ID="ddListPermissionGroup" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddListPermissionGroup_SelectedIndexChanged" />
<asp:DropDownList ID="ddListActivated" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddListActivated_SelectedIndexChanged" />
<div id="result" runat="server"></div>
</form>
</body>
</html>
