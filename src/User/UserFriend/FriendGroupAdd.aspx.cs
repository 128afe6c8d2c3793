/*
 * Creates a friend group for the signed-in user, or renames one when the query carries id. The id
 * is stored in ViewState on the first load, and GetInit and the submit handler both use it to
 * choose between edit and add mode. Either way the user is sent back to FriendGroup.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ZoomLa.Components;
using ZoomLa.BLL;
using ZoomLa.Model;

public partial class User_UserFriend_FriendGroupAdd : System.Web.UI.Page
{
    B_User ubll = new B_User();
    B_UserFriend ufbll = new B_UserFriend();
    protected void Page_Load(object sender, EventArgs e)
    { 
        if (!IsPostBack)
        {
            this.ViewState["id"] = Request.QueryString["id"];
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
        if (this.ViewState["id"] != null)
        {
            M_UserFriendGroup fri = ufbll.GetFriendGroupByID(int.Parse(this.ViewState["id"].ToString()));
            // The name is prefilled only for the user's own group.
            if (fri.userID == uid)
            {
                Nametxt.Text = fri.groupName;
            }
        }
    }
    protected void EBtnSubmit_Click(object sender, EventArgs e)
    {
        M_UserFriendGroup fri = new M_UserFriendGroup();
        if (this.ViewState["id"] != null)
        {
            fri = ufbll.GetFriendGroupByID(int.Parse(this.ViewState["id"].ToString()));
            fri.groupName = Nametxt.Text;
            // Only the user's own group is saved; for any other group the redirect still happens,
            // with nothing changed.
            if (fri.userID == uid)
            {
                ufbll.UpdateUserFriendGroup(fri);
            }
        }
        else
        {
            fri.groupName = Nametxt.Text;
            fri.userID = uid;
            // Groups the user creates get blackGroup 0 and order 20, unlike the seeded groups with
            // blackGroup 1 and 2.
            fri.blackGroup = 0;
            fri.orderID = 20;//默认1为默认分组
            ufbll.InsertUserFriendGroup(fri);
        }
        Response.Redirect("FriendGroup.aspx");
    }
}
