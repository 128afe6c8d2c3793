/*
 * Builds a registration link that carries the signed-in user's ID as SendID, for the markup to
 * show through the protected Url field.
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

public partial class User_UserFriend_FriendSend : System.Web.UI.Page
{
    B_User ubll = new B_User();
    B_UserFriend ufbll = new B_UserFriend();
    protected string Url;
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
        // Url is set only on the first GET and stays null on a postback. A visitor without the
        // login cookie gets SendID=0.
        Url = SiteConfig.SiteInfo.SiteUrl + "/User/Register.aspx?SendID=" + uid.ToString();
    }
}
