<%@ Page Language="C#" AutoEventWireup="true" CodeFile="FriendGroupAdd.aspx.cs" Inherits="User_UserFriend_FriendGroupAdd" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>好友分组</title></head>
<body>
<form id="form1" runat="server">
<p><a href="Default.aspx">我的好友</a> | <a href="FriendAdd.aspx">添加好友</a> | <a href="FriendAttendMy.aspx">谁加我为好友</a> | <a href="FriendGroup.aspx">好友分组</a> | <a href="FriendSend.aspx">邀请好友</a></p>
<p>分组名称：<asp:TextBox ID="Nametxt" runat="server" /></p>
<asp:Button ID="EBtnSubmit" runat="server" Text="保存" OnClick="EBtnSubmit_Click" />
</form>
</body>
</html>
