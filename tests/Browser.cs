// 测试用的浏览器：保存 Cookie，GET 页面，带页面的隐藏字段（__VIEWSTATE、__EVENTVALIDATION 等）回发。
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using NUnit.Framework;

/// <summary>
/// A SetUpFixture outside any namespace runs its SetUp once, before all fixtures in the assembly.
/// </summary>
[SetUpFixture]
public class Site
{
    //首次请求要编译 App_Code 和页面，等网站应答
    [SetUp]
    public void WaitForSite()
    {
        // Retries once a second. The 121st failure (i == 120) is rethrown, so the wait lasts about
        // two minutes.
        for (int i = 0; ; i++)
        {
            try
            {
                // Resolved against Site, "../Login.aspx" becomes /User/Login.aspx.
                new Browser().Get("../Login.aspx");
                return;
            }
            catch (WebException)
            {
                if (i == 120)
                {
                    throw;
                }
                Thread.Sleep(1000);
            }
        }
    }
}

public class Browser
{
    static readonly Uri Site = new Uri("http://127.0.0.1:8080/User/UserFriend/");
    /// <summary>
    /// Each Browser keeps its own cookies, so each instance acts as a separate logged-in user.
    /// </summary>
    CookieContainer cookies = new CookieContainer();
    /// <summary>
    /// The final URL of the last response; Post resolves relative form actions against it, even
    /// after a redirect.
    /// </summary>
    Uri url = Site;
    public string Html;
    public string Name;

    //以新用户名（label 加随机后缀）登录
    public static Browser SignIn(string label)
    {
        Browser b = new Browser();
        // The label plus the first 8 hex digits of a new Guid, so the label "a" gives a
        // 9-character name.
        b.Name = label + Guid.NewGuid().ToString("N").Substring(0, 8);
        b.Get("../Login.aspx");
        b.Post("TxtUserName", b.Name, "BtnLogin", "登录");
        return b;
    }
    public int UserID
    {
        // The cookie value is parsed like a query string ("UserID=..&Sign=.."); this throws if no
        // UserState cookie is set.
        get { return int.Parse(HttpUtility.ParseQueryString(cookies.GetCookies(Site)["UserState"].Value)["UserID"]); }
    }
    //把 UserState 中的 UserID 改为 userID，签名不变
    public void SetUserID(int userID)
    {
        // Only the UserID text changes while Sign stays as it was, so the site's signature check
        // no longer matches the new id.
        cookies.SetCookies(Site, "UserState=" + cookies.GetCookies(Site)["UserState"].Value.Replace("UserID=" + UserID, "UserID=" + userID) + "; path=/");
    }
    public string Get(string path)
    {
        return Send(new Uri(Site, path), null);
    }
    //回发本页的表单，fields 依次为字段名、值
    public string Post(params string[] fields)
    {
        Dictionary<string, string> form = new Dictionary<string, string>();
        // The pattern only matches hidden inputs rendered in the order type, name, id, value;
        // inputs written any other way are not posted back.
        foreach (Match m in Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
        {
            form[m.Groups[1].Value] = HttpUtility.HtmlDecode(m.Groups[2].Value);
        }
        // Given fields override hidden ones. An odd number of arguments throws at fields[i + 1].
        for (int i = 0; i < fields.Length; i += 2)
        {
            form[fields[i]] = fields[i + 1];
        }
        StringBuilder body = new StringBuilder();
        foreach (KeyValuePair<string, string> field in form)
        {
            body.Append(HttpUtility.UrlEncode(field.Key) + "=" + HttpUtility.UrlEncode(field.Value) + "&");
        }
        // With no form in the page, action is empty and the post goes back to the current url.
        string action = Regex.Match(Html, "<form method=\"post\" action=\"([^\"]*)\"").Groups[1].Value;
        return Send(new Uri(url, HttpUtility.HtmlDecode(action)), body.ToString());
    }
    //点击 near 之后第一个文字为 text 的 LinkButton
    public string Click(string near, string text)
    {
        // Matches the HTML-encoded __doPostBack call; text is inserted into the pattern as-is, so
        // any regex characters in it act as pattern syntax.
        Regex link = new Regex("__doPostBack\\(&#39;([^&]*)&#39;,&#39;&#39;\\)\">" + text + "</a>");
        // If near is not found, IndexOf returns -1 and Match throws.
        Match m = link.Match(Html, Html.IndexOf(near));
        Assert.IsTrue(m.Success, "找不到 " + near + " 之后的 " + text);
        // Posting the control id as __EVENTTARGET makes the page raise that LinkButton's click
        // event.
        return Post("__EVENTTARGET", m.Groups[1].Value);
    }
    //下拉框中文字为 text 的选项的值
    public string Option(string text)
    {
        // Returns an empty string when no option shows that text.
        return Regex.Match(Html, "value=\"(\\d+)\">" + text + "</option>").Groups[1].Value;
    }
    string Send(Uri to, string body)
    {
        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(to);
        request.CookieContainer = cookies;
        if (body != null)
        {
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            request.GetRequestStream().Write(bytes, 0, bytes.Length);
        }
        using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
        using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
        {
            // Redirects are followed automatically, so this records the page that actually
            // answered.
            url = response.ResponseUri;
            return Html = reader.ReadToEnd();
        }
    }
}
