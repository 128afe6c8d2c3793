/*
 * Lists, twelve per page, the records GetAttendMy returns for the signed-in user, and lets the
 * user add any of them as a friend. GetInit seeds the two default groups when the user has none
 * and then calls GetUserFriend. GetUserFriend fetches the list, reads the page number and builds
 * the pager. Adding a friend and changing the page drop-down both call GetUserFriend again, so
 * every action refetches the list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ZoomLa.BLL;
using ZoomLa.Components;
using ZoomLa.Model;
using System.Collections.Generic;

public partial class User_UserFriend_FriendAttendMy : System.Web.UI.Page
{
    B_User ubll = new B_User();
    B_UserFriend ufbll = new B_UserFriend();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            GetInit();
        }
    }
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
        ubll.GetUserByUserID(uid);

        //把用户好友分组读取到页面
        List<M_UserFriendGroup> list = ufbll.GetUserFriendGroupByUserID(uid, 1);

        // Same seeding as the list page, a blackGroup 1 group ordered 99 and a blackGroup 2 group
        // ordered 1. The groups are not re-read afterwards, because GetUserFriend does not use
        // them.
        if (list.Count < 1)
        {
            M_UserFriendGroup mufg = new M_UserFriendGroup();
            //初始分组
            mufg.userID = uid;
            mufg.groupName = "黑名单";
            mufg.blackGroup = 1;
            mufg.orderID = 99;
            ufbll.InsertUserFriendGroup(mufg);

            mufg.userID = uid;
            mufg.groupName = "默认分组";
            mufg.blackGroup = 2;
            mufg.orderID = 1;
            ufbll.InsertUserFriendGroup(mufg);
        }
        GetUserFriend();
    }
    private void GetUserFriend()
    {
        M_UserInfo mu = ubll.GetLogin();
        List<M_UserFriendTable> list = ufbll.GetAttendMy(mu.UserID);

        int CurrentPage;
        // On a drop-down postback the posted value is the chosen page; otherwise the query is
        // used, and anything below 1 becomes page 1.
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
        pds.CurrentPageIndex = CurrentPage - 1;

        DataList1.DataSource = pds;
        DataList1.DataBind();



        Allnum.Text = list.Count.ToString();

        int Totalpage = pds.PageCount;
        int PrevCurrentpage = (CurrentPage - 1);
        int NextCurrentpage = (CurrentPage + 1);
        int LastPage = Totalpage;
        // When the current page is the last page or beyond it, the next link targets the last page
        // and is disabled. For example, 25 records give 3 pages.
        if (Totalpage <= CurrentPage)
        {
            NextCurrentpage = Totalpage;
            Downpage.Enabled = false;
        }
        else
        {
            Downpage.Enabled = true;
        }
        // Nextpage holds the previous-page link; on page 1 its target 0 is clamped back to page 1
        // when followed.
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
    protected string GetName(string id)
    {
        return ubll.GetUserByUserID(int.Parse(id)).UserName;
    }
    protected string GetPic(string id)
    {
        return ubll.GetUserBaseByuserid(int.Parse(id)).UserFace;
    }
    protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Rebinding is enough here because GetUserFriend reads the posted drop-down value itself.
        GetUserFriend();
    }
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        LinkButton lb = sender as LinkButton;
        DataListItem row = lb.Parent as DataListItem;
        // The DataList key is the user ID to add. The new record goes into the group
        // GetFriendGroupMoByUserID returns for the signed-in user, and the message from
        // InsertUserFriend is discarded.
        int id = int.Parse(DataList1.DataKeys[row.ItemIndex].ToString());
        M_UserFriendTable uf = new M_UserFriendTable();
        uf.UserID = uid;
        uf.FriendID = id;
        uf.GroupID = ufbll.GetFriendGroupMoByUserID(uid).iD;
        ufbll.InsertUserFriend(uf);
        GetUserFriend();
    }
}
