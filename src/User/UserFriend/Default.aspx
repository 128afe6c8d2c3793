<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Default.aspx.cs" Inherits="User_UserFriend_Default" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>我的好友</title>
<script>
    function SpanClick(curid, groupID) { location.href = "Default.aspx?ToGroup=" + groupID + "&curid=" + curid; }
</script>
</head>
<body>
<form id="form1" runat="server">
<p><a href="Default.aspx">我的好友</a> | <a href="FriendAdd.aspx">添加好友</a> | <a href="FriendAttendMy.aspx">谁加我为好友</a> | <a href="FriendGroup.aspx">好友分组</a> | <a href="FriendSend.aspx">邀请好友</a></p>
<asp:GridView ID="gvGroup" runat="server" DataKeyNames="ID" AutoGenerateColumns="false" ShowHeader="false">
    <Columns>
        <asp:TemplateField>
            <ItemTemplate><asp:LinkButton ID="lbtnGroup" runat="server" Text='<%# Eval("GroupName") %>' OnClick="lbtnGroup_Click" /></ItemTemplate>
        </asp:TemplateField>
    </Columns>
</asp:GridView>
<p><asp:TextBox ID="TextBox1" runat="server" /> <asp:Button ID="Button1" runat="server" Text="查找" OnClick="Button1_Click" /></p>
<asp:DataList ID="DataList1" runat="server" DataKeyField="ID" RepeatColumns="4">
    <ItemTemplate>
        <img src='<%# GetPic(Eval("FriendID").ToString()) %>' alt="" />
        <b><%# GetName(Eval("FriendID").ToString()) %></b>
        <a href='FriendAdd.aspx?fid=<%# Eval("ID") %>'>修改分组</a>
        <asp:LinkButton ID="LinkButton2" runat="server" OnClick="LinkButton2_Click">删除</asp:LinkButton>
        <div><%# ShowDivStr(Eval("UserID").ToString(), Eval("ID").ToString()) %></div>
    </ItemTemplate>
</asp:DataList>
<p>共<asp:Label ID="Allnum" runat="server" />个好友
<asp:Label ID="Toppage" runat="server" /> <asp:Label ID="Nextpage" runat="server" /> <asp:Label ID="Downpage" runat="server" /> <asp:Label ID="Endpage" runat="server" />
第<asp:Label ID="Nowpage" runat="server" />/<asp:Label ID="PageSize" runat="server" />页 每页<asp:Label ID="pagess" runat="server" />个
转到<asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" />页</p>
</form>
</body>
</html>
