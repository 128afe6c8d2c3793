<%@ Page Language="C#" AutoEventWireup="true" CodeFile="FriendGroup.aspx.cs" Inherits="User_UserFriend_FriendGroup" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>好友分组</title></head>
<body>
<form id="form1" runat="server">
<p><a href="Default.aspx">我的好友</a> | <a href="FriendAdd.aspx">添加好友</a> | <a href="FriendAttendMy.aspx">谁加我为好友</a> | <a href="FriendGroup.aspx">好友分组</a> | <a href="FriendSend.aspx">邀请好友</a></p>
<p><a href="FriendGroupAdd.aspx">添加分组</a></p>
<asp:GridView ID="GridView1" runat="server" DataKeyNames="ID" AutoGenerateColumns="false">
    <Columns>
        <asp:BoundField DataField="GroupName" HeaderText="分组名称" />
        <asp:TemplateField HeaderText="操作">
            <ItemTemplate>
                <asp:LinkButton ID="LinkButton1" runat="server" CommandName='<%# Eval("ID") %>' OnClick="LinkButton1_Click">修改</asp:LinkButton>
                <asp:LinkButton ID="LinkButton2" runat="server" OnClick="LinkButton2_Click">删除</asp:LinkButton>
            </ItemTemplate>
        </asp:TemplateField>
    </Columns>
</asp:GridView>
<p>共<asp:Label ID="Allnum" runat="server" />个分组
<asp:Label ID="Toppage" runat="server" /> <asp:Label ID="Nextpage" runat="server" /> <asp:Label ID="Downpage" runat="server" /> <asp:Label ID="Endpage" runat="server" />
第<asp:Label ID="Nowpage" runat="server" />/<asp:Label ID="PageSize" runat="server" />页 每页<asp:Label ID="pagess" runat="server" />个
转到<asp:DropDownList ID="DropDownList1" runat="server" onchange="location.href='?Currentpage=' + this.value" />页</p>
</form>
</body>
</html>
