<%@ Page Language="C#" AutoEventWireup="true" CodeFile="FriendSend.aspx.cs" Inherits="User_UserFriend_FriendSend" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>邀请好友</title></head>
<body>
<p><a href="Default.aspx">我的好友</a> | <a href="FriendAdd.aspx">添加好友</a> | <a href="FriendAttendMy.aspx">谁加我为好友</a> | <a href="FriendGroup.aspx">好友分组</a> | <a href="FriendSend.aspx">邀请好友</a></p>
<p>复制下面的链接发给朋友，朋友通过它注册后即可加为好友：</p>
<p><a id="SendUrl" href="<%= Url %>"><%= Url %></a></p>
</body>
</html>
