<%@ Page Language="C#" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="ZoomLa.BLL" %>
<%-- 登录替身：网站的登录与注册不属于本模块。按所填用户名登录（新用户名先加入 ZL_User），不验证密码，写入 UserState（UserID 及其签名 Sign）后转到好友列表。 --%>
<script runat="server">
    protected void BtnLogin_Click(object sender, EventArgs e)
    {
        string sql = "SELECT UserID FROM ZL_User WHERE UserName=@0";
        DataTable dt = SqlHelper.ExecuteTable(sql, TxtUserName.Text);
        if (dt.Rows.Count == 0)
        {
            SqlHelper.ExecuteSql("INSERT INTO ZL_User (UserName) VALUES (@0)", TxtUserName.Text);
            dt = SqlHelper.ExecuteTable(sql, TxtUserName.Text);
        }
        HttpCookie cookie = new HttpCookie("UserState");
        cookie["UserID"] = dt.Rows[0]["UserID"].ToString();
        cookie["Sign"] = B_User.Sign(cookie["UserID"]);
        Response.Cookies.Add(cookie);
        Response.Redirect("UserFriend/Default.aspx");
    }
</script>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>用户登录</title></head>
<body>
<form id="form1" runat="server">
用户名：<asp:TextBox ID="TxtUserName" runat="server" />
<asp:Button ID="BtnLogin" runat="server" Text="登录" OnClick="BtnLogin_Click" />
</form>
</body>
</html>
