/*
 * Shows the signed-in user's friend list and the groups it is split into, twelve friends per page.
 * Page_Load first applies a group move requested by the ToGroup and curid query values. GetInit
 * then makes sure the user has at least one group, binds the groups to gvGroup and hands all
 * friends to GetUserFriend, which does the paging and builds the pager links. Clicking a group,
 * deleting a friend or searching each fetches a new list and passes it to the same GetUserFriend.
 * ShowDivStr, GetName and GetPic are called from markup while rows bind.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ZoomLa.BLL;
using ZoomLa.Model;
using System.Collections.Generic;
using ZoomLa.Components;

public partial class User_UserFriend_Default : System.Web.UI.Page
{
    B_User ubll = new B_User();
    B_UserFriend ufbll = new B_UserFriend();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Request.QueryString["ToGroup"] != null)
            {
                // The move is saved only when the record's UserID matches the signed-in user; a
                // record of another user is loaded and changed in memory but never written. A
                // non-numeric curid or ToGroup makes Convert throw, and a missing curid becomes 0.
                M_UserFriendTable uf = ufbll.GetUserFriendByID(Convert.ToInt32(Request.QueryString["curid"]));
                uf.GroupID = Convert.ToInt32(Request.QueryString["ToGroup"]);
                if (uf.UserID == uid)
                {
                    ufbll.UpdateUserFriend(uf);
                }
            }
            GetInit();
        }
    }

    /// <summary>
    /// Reads the login again on every access: it returns the user ID from GetLogin when the
    /// UserState cookie has a UserID entry, and 0 otherwise.
    /// </summary>
    private int uid
    {
        get
        {
            if (HttpContext.Current.Request.Cookies["UserState"]?["UserID"] != null)
            {
                return ubll.GetLogin().UserID;
            }
            return 0;
        }
        set
        {
            uid = value;
        }
    }
    private void GetInit()
    {
        M_UserInfo mu = ubll.GetLogin();

        //把用户好友分组读取到页面
        List<M_UserFriendGroup> list = ufbll.GetUserFriendGroupByUserID(mu.UserID, 1);

        // A user with no groups gets two seeded ones, a blackGroup 1 group ordered 99 and a
        // blackGroup 2 group ordered 1. The same object is reused for the second insert, with
        // every field reassigned.
        if (list.Count < 1)
        {
            M_UserFriendGroup mufg = new M_UserFriendGroup();
            //初始分组
            mufg.userID = mu.UserID;
            mufg.groupName = "黑名单";
            mufg.blackGroup = 1;
            mufg.orderID = 99;
            ufbll.InsertUserFriendGroup(mufg);

            mufg.userID = mu.UserID;
            mufg.groupName = "默认分组";
            mufg.blackGroup = 2;
            mufg.orderID = 1;
            ufbll.InsertUserFriendGroup(mufg);
            // Runs again so the newly inserted groups are read back and bound; the return keeps
            // this call from going on to bind the empty list.
            GetInit();
            return;
        }
        gvGroup.DataSource = list;
        gvGroup.DataBind();

        List<M_UserFriendTable> list2 = ufbll.GetUserFriendByUserID(mu.UserID, 1, 0, 0);
        GetUserFriend(list2);
    }

    private void GetUserFriend(List<M_UserFriendTable> list)
    {
        int CurrentPage;
        // The page number comes from the posted pager drop-down when present and from the query
        // otherwise. A missing value converts to 0 and, like any value below 1, is clamped to page
        // 1.
        if (Request.Form["DropDownList1"] != null)
        {
            CurrentPage = Convert.ToInt32(Request.Form["DropDownList1"]);
        }
        else
        {
            CurrentPage = Convert.ToInt32(Request.QueryString["CurrentPage"]);
        }
        if (CurrentPage <= 0)
        {
            CurrentPage = 1;
        }


        PagedDataSource pds = new PagedDataSource();
        pds.DataSource = list;
        pds.AllowPaging = true;
        pds.PageSize = 12;
        // PagedDataSource counts from zero, so page 1 is index 0.
        pds.CurrentPageIndex = CurrentPage - 1;

        DataList1.DataSource = pds;
        DataList1.DataBind();



        Allnum.Text = list.Count.ToString();

        int Totalpage = pds.PageCount;
        int PrevCurrentpage = (CurrentPage - 1);
        int NextCurrentpage = (CurrentPage + 1);
        int LastPage = Totalpage;
        // Example: 30 friends at 12 per page give Totalpage 3. On page 3 the next link points at 3
        // and Downpage is disabled, while the previous link points at 2.
        if (Totalpage <= CurrentPage)
        {
            NextCurrentpage = Totalpage;
            Downpage.Enabled = false;
        }
        else
        {
            Downpage.Enabled = true;
        }
        // Nextpage holds the previous-page link and Downpage the next-page link. On page 1 the
        // previous target is 0, which the clamp above turns back into page 1; the first-page link
        // relies on 0 the same way.
        if (PrevCurrentpage <= 0)
        {
            PrevCurrentpage = 0;
            Nextpage.Enabled = false;
        }
        else
        {
            Nextpage.Enabled = true;
        }
        Toppage.Text = "<a href=?Currentpage=0>首页</a>";
        Nextpage.Text = "<a href=?Currentpage=" + PrevCurrentpage + ">上一页</a>";
        Downpage.Text = "<a href=?Currentpage=" + NextCurrentpage + ">下一页</a>";
        Endpage.Text = "<a href=?Currentpage=" + LastPage + ">尾页</a>";
        Nowpage.Text = CurrentPage.ToString();
        PageSize.Text = Totalpage.ToString();
        pagess.Text = pds.PageSize.ToString();
        DropDownList1.Items.Clear();
        for (int i = 1; i <= Totalpage; i++)
        {
            DropDownList1.Items.Add(i.ToString());
        }
    }
    protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Navigates with a GET, so after the redirect the page number arrives in the query rather
        // than the form.
        Response.Redirect("?Currentpage=" + DropDownList1.Text);
    }
    protected void lbtnGroup_Click(object sender, EventArgs e)
    {
        LinkButton lb = sender as LinkButton;
        // The button sits in a cell whose parent is the GridViewRow. The row index selects the
        // group ID from DataKeys, and the friends of that group replace the list.
        GridViewRow row = lb.Parent.Parent as GridViewRow;
        int id = int.Parse(gvGroup.DataKeys[row.RowIndex].Value.ToString());
        List<M_UserFriendTable> list2 = ufbll.GetUserFriendByUserID(uid, 1, id, 0);
        GetUserFriend(list2);
    }
    protected string GetName(string id)
    {
        return ubll.GetUserByUserID(int.Parse(id)).UserName;
    }
    protected string GetPic(string id)
    {
        return ubll.GetUserBaseByuserid(int.Parse(id)).UserFace;
    }
    protected void LinkButton2_Click(object sender, EventArgs e)
    {
        LinkButton lb = sender as LinkButton;
        DataListItem row = lb.Parent as DataListItem;
        // The DataList key at the item's index is the record ID to delete; the full friend list is
        // then rebound.
        int id = int.Parse(DataList1.DataKeys[row.ItemIndex].ToString());
        ufbll.DelUserFriend(id);
        List<M_UserFriendTable> list2 = ufbll.GetUserFriendByUserID(uid, 1, 0, 0);
        GetUserFriend(list2);
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Shows the records GetMyFriendList returns for the typed text, then clears the box.
        GetUserFriend(ufbll.GetMyFriendList(TextBox1.Text,uid));
        TextBox1.Text = "";
    }
    protected string ShowDivStr(string uid, string curid)
    {
        // Called from markup with the row's strings, so the uid parameter hides the uid property
        // inside this method. Builds a menu headed by the friend's current group name. Every other
        // group from GetGroup is listed as a span that calls the client function SpanClick with
        // the record ID and the target group ID. A null or empty table yields only the header.
        M_UserFriendTable uf = ufbll.GetUserFriendByID(Convert.ToInt32(curid));

        string ShowDiv = "<div class=title>从<font color=red>" + uf.GroupName + "</font>移入</div>";
        DataTable dt = ufbll.GetGroup(Convert.ToInt32(uid));
        if (dt != null && dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i]["ID"].ToString() != uf.GroupID.ToString())
                {
                    ShowDiv += "<div class=menuitems><span style=padding-left:20px;cursor:hand; onclick=SpanClick(" + curid + "," + dt.Rows[i]["ID"].ToString() + ")>" + dt.Rows[i]["GroupName"].ToString() + "</span></div>";
                }
            }
        }
        return ShowDiv;
    }
}
