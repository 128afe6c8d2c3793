/*
 * Looks up users in ZL_User by id and works out the logged-in user from the UserState cookie.
 * GetLogin reads UserID and Sign from that cookie and signs the UserID text again with Sign. Only
 * when the two signatures are equal does it load the user through GetUserByUserID. If the UserID
 * is still 0 after that, the browser is sent to the login page. CheckIsLogin runs the same check
 * and ignores the user it returns.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using ZoomLa.Model;

namespace ZoomLa.BLL
{
    public class B_User
    {
        //无此用户时返回空的 M_UserInfo
        public M_UserInfo GetUserByUserID(int userID)
        {
            // UserID keeps its int default of 0 when no row matches, and callers test for 0 to
            // mean no such user.
            M_UserInfo mu = new M_UserInfo();
            foreach (DataRow dr in SqlHelper.ExecuteTable("SELECT UserID, UserName FROM ZL_User WHERE UserID=@0", userID).Rows)
            {
                mu.UserID = Convert.ToInt32(dr["UserID"]);
                mu.UserName = dr["UserName"].ToString();
            }
            return mu;
        }
        public M_UserBase GetUserBaseByuserid(int userID)
        {
            M_UserBase mb = new M_UserBase();
            // Starts as an empty string so that a missing row gives "" rather than null.
            mb.UserFace = "";
            foreach (DataRow dr in SqlHelper.ExecuteTable("SELECT UserFace FROM ZL_User WHERE UserID=@0", userID).Rows)
            {
                mb.UserFace = dr["UserFace"].ToString();
            }
            return mb;
        }
        //UserState 中签名相符的 UserID 所指的用户，未登录则转到登录页
        public M_UserInfo GetLogin()
        {
            HttpCookie cookie = HttpContext.Current.Request.Cookies["UserState"];
            int userID;
            M_UserInfo mu = new M_UserInfo();
            // The conditions short-circuit in order, so a missing cookie or a non-numeric UserID
            // never reaches the signature comparison.
            if (cookie != null && int.TryParse(cookie["UserID"], out userID) && cookie["Sign"] == Sign(cookie["UserID"]))
            {
                mu = GetUserByUserID(userID);
            }
            // Zero covers every failure: no cookie, a UserID that does not parse, a signature that
            // does not match, or an id with no ZL_User row.
            if (mu.UserID == 0)
            {
                HttpContext.Current.Response.Redirect("~/User/Login.aspx");
            }
            return mu;
        }
        public void CheckIsLogin()
        {
            GetLogin();
        }
        //登录时写入 UserState 的 Sign，用本站的 machineKey 签名 UserID，改过的 UserID 对不上签名
        public static string Sign(string userID)
        {
            return MachineKey.Encode(Encoding.UTF8.GetBytes(userID), MachineKeyProtection.Validation);
        }
    }
}
