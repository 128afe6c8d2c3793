/*
 * Lists the signed-in user's friend groups in a GridView, ten per page, with links to edit or
 * delete each one. GetInit does the whole job: it fetches the groups and takes the page from the
 * posted drop-down or the query. It then binds the grid and builds the pager links and page list.
 * Editing hands off to FriendGroupAdd.aspx, and deleting removes the group by its grid key and
 * rebinds.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ZoomLa.BLL;
using System.Collections.Generic;
using ZoomLa.Model;

public partial class User_UserFriend_FriendGroup : System.Web.UI.Page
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
        List<M_UserFriendGroup> list = ufbll.GetUserFriendGroupByUserID(uid,0);
        int CurrentPage;
        if (Request.Form["DropDownList1"] != null)
        {
            CurrentPage = Convert.ToInt32(Request.Form["DropDownList1"]);
        }
        else
        {
            CurrentPage = Convert.ToInt32(Request.QueryString["CurrentPage"]);
        }
        // A missing or non-positive page number falls back to page 1, and PagedDataSource counts
        // pages from 0.
        if (CurrentPage <= 0)
        {
            CurrentPage = 1;
        }


        PagedDataSource pds = new PagedDataSource();
        pds.DataSource = list;
        pds.AllowPaging = true;
        pds.PageSize = 10;
        pds.CurrentPageIndex = CurrentPage - 1;

        GridView1.DataSource = pds;
        GridView1.DataBind();



        Allnum.Text = list.Count.ToString();

        int Totalpage = pds.PageCount;
        int PrevCurrentpage = (CurrentPage - 1);
        int NextCurrentpage = (CurrentPage + 1);
        int LastPage = Totalpage;
        // Example: 23 groups at 10 per page give 3 pages. On page 3 Downpage, the next link, is
        // disabled and still points at 3.
        if (Totalpage <= CurrentPage)
        {
            NextCurrentpage = Totalpage;
            Downpage.Enabled = false;
        }
        else
        {
            Downpage.Enabled = true;
        }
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
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        LinkButton lb = sender as LinkButton;
        // The group ID travels in the button's CommandName, and the edit page reads it from the id
        // query value.
        Response.Redirect("FriendGroupAdd.aspx?id=" + lb.CommandName);
    }
    protected void LinkButton2_Click(object sender, EventArgs e)
    {
        LinkButton lbtn2 = sender as LinkButton;
        GridViewRow row = lbtn2.Parent.Parent as GridViewRow;
        // Parent is the cell and Parent.Parent the row; the row index picks the group ID from the
        // grid's DataKeys.
        int id = int.Parse(GridView1.DataKeys[row.RowIndex].Value.ToString());
        ufbll.DelUserFriendGroup(id);
        // Rebinds so the deleted group disappears, keeping the posted page.
        GetInit();
    }
}
