/*
 * Adds a user to the signed-in user's friends in a chosen group. When the query carries fid, it
 * instead moves an existing friend record to another group. The fid is kept in ViewState on the
 * first load so the submit handler knows which mode it is in. GetInit seeds default groups if
 * needed, fills the group list and, in edit mode, locks the friend field.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ZoomLa.BLL;
using ZoomLa.Model;
using ZoomLa.Components;
using System.Collections.Generic;

public partial class User_UserFriend_FriendAdd : System.Web.UI.Page
{
    B_User ubll = new B_User();
    B_UserFriend ufbll = new B_UserFriend();
    protected void Page_Load(object sender, EventArgs e)
    {
        ubll.CheckIsLogin();
        if (!IsPostBack)
        {
            // Button1_Click reads this to decide between editing and adding.
            this.ViewState["fid"] = Request.QueryString["fid"];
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
        M_UserInfo mu = ubll.GetUserByUserID(uid);

        LblSiteName.Text = SiteConfig.SiteInfo.SiteName;

        //把用户好友分组读取到页面
        List<M_UserFriendGroup> list = ufbll.GetUserFriendGroupByUserID(uid, 1);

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
            GetInit();
            return;
        }

        // Group names are shown and group IDs are submitted, so DropDownList1.Text in
        // Button1_Click is a group ID.
        DropDownList1.DataSource = list;
        DropDownList1.DataTextField = "GroupName";
        DropDownList1.DataValueField = "ID";
        DropDownList1.DataBind();
        if (Request.QueryString["fid"] != null)
        {
            M_UserFriendTable mi = ufbll.GetUserFriendByID(int.Parse(this.ViewState["fid"].ToString()));
            // The form is prefilled only when the record belongs to the signed-in user; otherwise
            // the fields stay empty and editable.
            if (mi.UserID == uid)
            {
                Nametxt.Text = mi.FriendID.ToString();
                Nametxt.Enabled = false;
                DropDownList1.SelectedValue = mi.GroupID.ToString();
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Edit mode saves the group change and confirms it only for the owner. The method returns
        // either way, so no new record is added.
        if (!string.IsNullOrEmpty(Convert.ToString(this.ViewState["fid"])))
        {
            M_UserFriendTable mi = ufbll.GetUserFriendByID(int.Parse(this.ViewState["fid"].ToString()));
            mi.GroupID = int.Parse(DropDownList1.Text);
            if (mi.UserID == uid)
            {
                ufbll.UpdateUserFriend(mi);
                Response.Write("<script>alert('修改成功');location.href='Default.aspx';</script>");
            }
            return;
        }
        M_UserFriendTable uf = new M_UserFriendTable();
        // Nametxt must hold a numeric user ID, or int.Parse throws. InsertUserFriend returns a
        // message that is shown in an alert before the browser goes back to the list.
        uf.FriendID = int.Parse(Nametxt.Text);
        uf.UserID = uid;
        uf.GroupID = int.Parse(DropDownList1.Text);
        string re = ufbll.InsertUserFriend(uf);
        Response.Write("<script>alert('"+re+"');location.href='Default.aspx';</script>");
    }
}
