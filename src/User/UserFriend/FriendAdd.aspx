<%@ Page Language="C#" AutoEventWireup="true" CodeFile="FriendAdd.aspx.cs" Inherits="User_UserFriend_FriendAdd" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>添加好友</title></head>
<body>
<form id="form1" runat="server">
<p><a href="Default.aspx">我的好友</a> | <a href="FriendAdd.aspx">添加好友</a> | <a href="FriendAttendMy.aspx">谁加我为好友</a> | <a href="FriendGroup.aspx">好友分组</a> | <a href="FriendSend.aspx">邀请好友</a></p>
<p>在 <asp:Label ID="LblSiteName" runat="server" /> 添加好友</p>
<p>好友的用户ID：<asp:TextBox ID="Nametxt" runat="server" /></p>
<p>分组：<asp:DropDownList ID="DropDownList1" runat="server" /></p>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>
