using System.Text.RegularExpressions;
using NUnit.Framework;

[TestFixture]
public class FriendTests
{
    //在 FriendAdd.aspx 把 friendID 加入分组 group，返回提示页
    static string AddFriend(Browser b, int friendID, string group)
    {
        b.Get("FriendAdd.aspx");
        // Option reads the group value from the FriendAdd page just fetched, before Post replaces
        // Html.
        return b.Post("Nametxt", friendID.ToString(), "DropDownList1", b.Option(group), "Button1", "保存");
    }
    //好友列表中 name 所在的分组（移动菜单的“从…移入”）
    static string GroupOf(Browser b, string name)
    {
        StringAssert.Contains(name, b.Html);
        // Searching from the name's first occurrence picks that friend's move menu, not one from
        // an earlier row.
        return Regex.Match(b.Html.Substring(b.Html.IndexOf(name)), "从<font color=red>(.*?)</font>移入").Groups[1].Value;
    }

    //甲的好友：乙在默认分组，丙在黑名单；甲停在好友列表
    static Browser[] Friends()
    {
        // Fresh users on each call keep the tests independent of each other's friends.
        Browser a = Browser.SignIn("甲"), b = Browser.SignIn("乙"), c = Browser.SignIn("丙");
        AddFriend(a, b.UserID, "默认分组");
        AddFriend(a, c.UserID, "黑名单");
        a.Get("Default.aspx");
        return new Browser[] { a, b, c };
    }
    //在 FriendGroupAdd.aspx 新建分组，返回分组列表
    static string AddGroup(Browser b, string name)
    {
        b.Get("FriendGroupAdd.aspx");
        return b.Post("Nametxt", name, "EBtnSubmit", "保存");
    }

    [Test]
    public void FriendSendShowsInviteLinkOfSignedInUser()
    {
        foreach (string label in new string[] { "邀请甲", "邀请乙" })
        {
            Browser b = Browser.SignIn(label);
            // Two users check that the link carries the signed-in UserID, not a fixed one.
            StringAssert.Contains(">http://127.0.0.1:8080/User/Register.aspx?SendID=" + b.UserID + "<", b.Get("FriendSend.aspx"));
        }
    }

    [Test]
    public void VisitorWithoutCookieIsSentToLogin()
    {
        StringAssert.Contains("id=\"TxtUserName\"", new Browser().Get("Default.aspx"));
        //无 Cookie 时 uid 为 0，这两页照常打开
        StringAssert.Contains("SendID=0<", new Browser().Get("FriendSend.aspx"));
        new Browser().Get("FriendGroupAdd.aspx");
    }

    [Test]
    public void ChangedUserIDInCookieIsSentToLogin()
    {
        Browser a = Browser.SignIn("甲"), b = Browser.SignIn("乙");
        a.Get("Default.aspx");
        // b's UserID with a's Sign must be refused both on a postback and on a plain GET.
        a.SetUserID(b.UserID);
        StringAssert.Contains("id=\"TxtUserName\"", a.Click("", "黑名单"));
        StringAssert.Contains("id=\"TxtUserName\"", a.Get("FriendGroupAdd.aspx"));
    }

    [Test]
    public void FriendAddPutsFriendInChosenGroup()
    {
        Browser a = Browser.SignIn("甲"), b = Browser.SignIn("乙");
        StringAssert.Contains("alert('添加成功');location.href='Default.aspx'", AddFriend(a, b.UserID, "黑名单"));
        a.Get("Default.aspx");
        Assert.AreEqual("黑名单", GroupOf(a, b.Name));
    }

    [Test]
    public void FriendAddRefusesFriendTwiceAndUnknownUser()
    {
        Browser a = Browser.SignIn("甲"), b = Browser.SignIn("乙");
        AddFriend(a, b.UserID, "默认分组");
        StringAssert.Contains("alert('该用户已在您的好友列表中')", AddFriend(a, b.UserID, "默认分组"));
        // int.MaxValue is taken as an ID that no user has.
        StringAssert.Contains("alert('该用户不存在')", AddFriend(a, int.MaxValue, "默认分组"));
        // A count of 1 shows that neither refused add inserted a row.
        StringAssert.Contains("<span id=\"Allnum\">1</span>", a.Get("Default.aspx"));
    }

    [Test]
    public void FriendAddWithFidMovesFriend()
    {
        Browser a = Browser.SignIn("甲"), b = Browser.SignIn("乙");
        AddFriend(a, b.UserID, "默认分组");
        // fid is the ID of a's friend record, read from the edit link.
        string fid = Regex.Match(a.Get("Default.aspx"), "FriendAdd.aspx\\?fid=(\\d+)").Groups[1].Value;
        a.Get("FriendAdd.aspx?fid=" + fid);
        StringAssert.Contains("value=\"" + b.UserID + "\" name=\"Nametxt\" disabled=\"disabled\"", a.Html);
        StringAssert.Contains("selected=\"selected\" value=\"" + a.Option("默认分组") + "\"", a.Html);
        StringAssert.Contains("alert('修改成功')", a.Post("DropDownList1", a.Option("黑名单"), "Button1", "保存"));
        //别人打开同一 fid 既看不到也改不了
        StringAssert.DoesNotContain("value=\"" + b.UserID + "\"", b.Get("FriendAdd.aspx?fid=" + fid));
        // b posts its own copy of the page; the final check shows that a's friend stayed in the
        // blacklist.
        StringAssert.DoesNotContain("修改成功", b.Post("DropDownList1", b.Option("默认分组"), "Button1", "保存"));
        a.Get("Default.aspx");
        Assert.AreEqual("黑名单", GroupOf(a, b.Name));
    }

    [Test]
    public void FriendAttendMyListsFollowerAndAddsThemToDefaultGroup()
    {
        Browser a = Browser.SignIn("甲"), b = Browser.SignIn("乙");
        // b files a under the blacklist, yet a adding b back must land in a's default group.
        AddFriend(b, a.UserID, "黑名单");
        a.Get("FriendAttendMy.aspx");
        a.Click(b.Name, "加为好友");
        a.Get("Default.aspx");
        Assert.AreEqual("默认分组", GroupOf(a, b.Name));
    }

    [Test]
    public void PagersReachThe13th()
    {
        Browser a = Browser.SignIn("甲"), last = null;
        // With thirteen mutual friends, the 13th must be absent from page one and present after
        // choosing page 2.
        for (int i = 0; i < 13; i++)
        {
            last = Browser.SignIn("乙");
            AddFriend(last, a.UserID, "默认分组");
            AddFriend(a, last.UserID, "默认分组");
        }
        foreach (string page in new string[] { "FriendAttendMy.aspx", "Default.aspx" })
        {
            StringAssert.DoesNotContain(last.Name, a.Get(page));
            // Posting DropDownList1 as __EVENTTARGET stands in for its automatic postback.
            StringAssert.Contains(last.Name, a.Post("__EVENTTARGET", "DropDownList1", "DropDownList1", "2"));
        }
    }

    [Test]
    public void DefaultListsFriendsByName()
    {
        Browser[] u = Friends();
        StringAssert.Contains("<span id=\"Allnum\">2</span>", u[0].Html);
        StringAssert.Contains("<b>" + u[1].Name + "</b>", u[0].Html);
        StringAssert.Contains("<b>" + u[2].Name + "</b>", u[0].Html);
    }

    [Test]
    public void DefaultGroupClickListsOnlyThatGroup()
    {
        Browser[] u = Friends();
        string html = u[0].Click("", "黑名单");
        StringAssert.Contains(u[2].Name, html);
        StringAssert.DoesNotContain(u[1].Name, html);
    }

    [Test]
    public void DefaultMoveShowsFriendInNewGroupAtOnce()
    {
        Browser[] u = Friends();
        Match span = Regex.Match(u[0].Html.Substring(u[0].Html.IndexOf(u[1].Name)), "SpanClick\\((\\d+),(\\d+)\\)>黑名单<");
        string move = "Default.aspx?ToGroup=" + span.Groups[2].Value + "&curid=" + span.Groups[1].Value;
        //别人的请求不移动甲的好友
        u[1].Get(move);
        u[0].Get("Default.aspx");
        Assert.AreEqual("默认分组", GroupOf(u[0], u[1].Name));
        u[0].Get(move);
        Assert.AreEqual("黑名单", GroupOf(u[0], u[1].Name));
    }

    [Test]
    public void DefaultDeleteLeavesOtherFriends()
    {
        Browser[] u = Friends();
        string html = u[0].Click(u[1].Name, "删除");
        StringAssert.DoesNotContain(u[1].Name, html);
        StringAssert.Contains(u[2].Name, html);
    }

    [Test]
    public void DefaultSearchFindsFriendsByPartOfName()
    {
        Browser[] u = Friends();
        // Dropping the first character makes the search term only part of the name.
        string html = u[0].Post("TextBox1", u[2].Name.Substring(1), "Button1", "查找");
        StringAssert.Contains(u[2].Name, html);
        StringAssert.DoesNotContain(u[1].Name, html);
        StringAssert.Contains("<span id=\"Allnum\">0</span>", u[0].Post("TextBox1", "查无此人", "Button1", "查找"));
    }

    [Test]
    public void FriendGroupListsOwnGroupsOfferedElsewhere()
    {
        Browser a = Browser.SignIn("甲");
        AddGroup(a, "同学");
        string html = AddGroup(a, "同事");
        StringAssert.Contains("<td>同学</td>", html);
        StringAssert.Contains("<td>同事</td>", html);
        // The group page lists only groups the user created, not the built-in ones.
        StringAssert.DoesNotContain("黑名单", html);
        StringAssert.DoesNotContain("默认分组", html);
        a.Get("FriendAdd.aspx");
        Assert.IsNotEmpty(a.Option("同事"));
        StringAssert.Contains(">同事</a>", a.Get("Default.aspx"));
    }

    [Test]
    public void FriendGroupRenamesAndDeletes()
    {
        Browser a = Browser.SignIn("甲");
        AddGroup(a, "同学");
        AddGroup(a, "同事");
        Browser b = Browser.SignIn("乙");
        // Opens the edit form of 同事; b then tries the same URL.
        StringAssert.Contains("value=\"同事\"", a.Click("同事", "修改"));
        //别人打开同一分组既看不到也改不了
        StringAssert.DoesNotContain("同事", b.Get(Regex.Match(a.Html, "FriendGroupAdd.aspx\\?id=\\d+").Value));
        a.Post("Nametxt", "朋友", "EBtnSubmit", "保存");
        // b's post must not rename anything of a's, so 外人 must not appear.
        b.Post("Nametxt", "外人", "EBtnSubmit", "保存");
        string html = a.Click("同学", "删除");
        StringAssert.Contains("<td>朋友</td>", html);
        StringAssert.DoesNotContain("外人", html);
        StringAssert.DoesNotContain("同学", html);
        StringAssert.DoesNotContain("同事", html);
    }
}
