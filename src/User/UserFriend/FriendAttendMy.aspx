<%@ Page Language="C#" AutoEventWireup="true" CodeFile="FriendAttendMy.aspx.cs" Inherits="User_UserFriend_FriendAttendMy" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>谁加我为好友</title></head>
<body>
<form id="form1" runat="server">
<p><a href="Default.aspx">我的好友</a> | <a href="FriendAdd.aspx">添加好友</a> | <a href="FriendAttendMy.aspx">谁加我为好友</a> | <a href="FriendGroup.aspx">好友分组</a> | <a href="FriendSend.aspx">邀请好友</a></p>
<asp:DataList ID="DataList1" runat="server" DataKeyField="UserID" RepeatColumns="4">
    <ItemTemplate>
        <img src='<%# GetPic(Eval("UserID").ToString()) %>' alt="" />
        <b><%# GetName(Eval("UserID").ToString()) %></b>
        <asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click">加为好友</asp:LinkButton>
    </ItemTemplate>
</asp:DataList>
<p>共<asp:Label ID="Allnum" runat="server" />人
<asp:Label ID="Toppage" runat="server" /> <asp:Label ID="Nextpage" runat="server" /> <asp:Label ID="Downpage" runat="server" /> <asp:Label ID="Endpage" runat="server" />
第<asp:Label ID="Nowpage" runat="server" />/<asp:Label ID="PageSize" runat="server" />页 每页<asp:Label ID="pagess" runat="server" />人
转到<asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" />页</p>
</form>
</body>
</html>
