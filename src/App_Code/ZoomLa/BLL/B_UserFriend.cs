/*
 * Reads and writes a user's friend groups (ZL_UserFriendGroup) and friend links (ZL_UserFriend)
 * through SqlHelper. Every query that returns groups starts from GroupSql, and every query that
 * returns friends starts from FriendSql. They go through GetGroups or GetFriends, which expect
 * exactly the columns those prefixes select. Single-row lookups pass the list to First, which
 * returns an empty object with id 0 when nothing matched. InsertUserFriend calls B_User to check
 * that the friend exists and refuses duplicate links. It reports the outcome as a status string
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZoomLa.Model;

namespace ZoomLa.BLL
{
    public class B_UserFriend
    {
        const string GroupSql = "SELECT ID, UserID, GroupName, BlackGroup, OrderID FROM ZL_UserFriendGroup ";
        /// <summary>
        /// The LEFT JOIN keeps a friend row whose group has been deleted, and GroupName then comes
        /// back as DBNull.
        /// </summary>
        const string FriendSql = "SELECT f.ID, f.UserID, f.FriendID, f.GroupID, g.GroupName FROM ZL_UserFriend f LEFT JOIN ZL_UserFriendGroup g ON g.ID=f.GroupID ";

        //type 为 1 时取全部分组，为 0 时只取用户自建的分组
        public List<M_UserFriendGroup> GetUserFriendGroupByUserID(int userID, int type)
        {
            // Any non-zero type also returns every group; for example, type 2 makes @1<>0 true.
            // Groups are sorted by OrderID, with ID breaking ties.
            return GetGroups(GroupSql + "WHERE UserID=@0 AND (@1<>0 OR BlackGroup=0) ORDER BY OrderID, ID", userID, type);
        }
        public M_UserFriendGroup GetFriendGroupByID(int id)
        {
            return First(GetGroups(GroupSql + "WHERE ID=@0", id));
        }
        //用户的默认分组
        public M_UserFriendGroup GetFriendGroupMoByUserID(int userID)
        {
            // The query has no ORDER BY, so if a user has more than one group with BlackGroup 2,
            // which one comes first is left to SQLite.
            return First(GetGroups(GroupSql + "WHERE UserID=@0 AND BlackGroup=2", userID));
        }
        public DataTable GetGroup(int userID)
        {
            return SqlHelper.ExecuteTable("SELECT ID, GroupName FROM ZL_UserFriendGroup WHERE UserID=@0 ORDER BY OrderID, ID", userID);
        }
        public void InsertUserFriendGroup(M_UserFriendGroup group)
        {
            SqlHelper.ExecuteSql("INSERT INTO ZL_UserFriendGroup (UserID, GroupName, BlackGroup, OrderID) VALUES (@0, @1, @2, @3)", group.userID, group.groupName, group.blackGroup, group.orderID);
        }
        public void UpdateUserFriendGroup(M_UserFriendGroup group)
        {
            // Only the name, kind and order change; the owning UserID is not part of the update.
            SqlHelper.ExecuteSql("UPDATE ZL_UserFriendGroup SET GroupName=@1, BlackGroup=@2, OrderID=@3 WHERE ID=@0", group.iD, group.groupName, group.blackGroup, group.orderID);
        }
        public void DelUserFriendGroup(int id)
        {
            // Friend rows that point to this group are left in place and later show an empty
            // GroupName through the LEFT JOIN.
            SqlHelper.ExecuteSql("DELETE FROM ZL_UserFriendGroup WHERE ID=@0", id);
        }
        //用户添加的好友，groupID 为 0 时取全部
        public List<M_UserFriendTable> GetUserFriendByUserID(int userID, int type, int groupID, int mode)
        {
            // For example, groupID 0 makes @1=0 true and returns all of the user's friends, while
            // groupID 5 returns only the friends in group 5.
            return GetFriends(FriendSql + "WHERE f.UserID=@0 AND (@1=0 OR f.GroupID=@1) ORDER BY f.ID", userID, groupID);
        }
        public M_UserFriendTable GetUserFriendByID(int id)
        {
            return First(GetFriends(FriendSql + "WHERE f.ID=@0", id));
        }
        //用户名含关键字的好友
        public List<M_UserFriendTable> GetMyFriendList(string keyword, int userID)
        {
            // In SQLite, || joins strings, so the keyword "ab" becomes LIKE '%ab%'. An empty
            // keyword matches every name, and % or _ inside the keyword act as wildcards. The
            // inner join drops friend rows whose FriendID has no ZL_User row.
            return GetFriends(FriendSql + "JOIN ZL_User u ON u.UserID=f.FriendID WHERE f.UserID=@0 AND u.UserName LIKE '%' || @1 || '%' ORDER BY f.ID", userID, keyword);
        }
        //把该用户加为好友的记录，UserID 为加他的人
        public List<M_UserFriendTable> GetAttendMy(int userID)
        {
            return GetFriends(FriendSql + "WHERE f.FriendID=@0 ORDER BY f.ID", userID);
        }
        public string InsertUserFriend(M_UserFriendTable uf)
        {
            // GetUserByUserID returns UserID 0 for an unknown id, so a missing friend is caught
            // here before anything is written.
            if (new B_User().GetUserByUserID(uf.FriendID).UserID == 0)
            {
                return "该用户不存在";
            }
            // The check covers one direction only: A adding B and B adding A are two separate
            // rows.
            if (SqlHelper.ExecuteTable("SELECT ID FROM ZL_UserFriend WHERE UserID=@0 AND FriendID=@1", uf.UserID, uf.FriendID).Rows.Count > 0)
            {
                return "该用户已在您的好友列表中";
            }
            SqlHelper.ExecuteSql("INSERT INTO ZL_UserFriend (UserID, FriendID, GroupID) VALUES (@0, @1, @2)", uf.UserID, uf.FriendID, uf.GroupID);
            return "添加成功";
        }
        public void UpdateUserFriend(M_UserFriendTable uf)
        {
            // Only GroupID changes, which moves the friend to another group.
            SqlHelper.ExecuteSql("UPDATE ZL_UserFriend SET GroupID=@1 WHERE ID=@0", uf.ID, uf.GroupID);
        }
        public void DelUserFriend(int id)
        {
            SqlHelper.ExecuteSql("DELETE FROM ZL_UserFriend WHERE ID=@0", id);
        }

        /// <summary>
        /// The caller's SQL must select ID, UserID, GroupName, BlackGroup and OrderID; a NULL in
        /// any of the int columns makes Convert.ToInt32 throw.
        /// </summary>
        List<M_UserFriendGroup> GetGroups(string sql, params object[] args)
        {
            List<M_UserFriendGroup> list = new List<M_UserFriendGroup>();
            foreach (DataRow dr in SqlHelper.ExecuteTable(sql, args).Rows)
            {
                M_UserFriendGroup group = new M_UserFriendGroup();
                group.iD = Convert.ToInt32(dr["ID"]);
                group.userID = Convert.ToInt32(dr["UserID"]);
                group.groupName = dr["GroupName"].ToString();
                group.blackGroup = Convert.ToInt32(dr["BlackGroup"]);
                group.orderID = Convert.ToInt32(dr["OrderID"]);
                list.Add(group);
            }
            return list;
        }
        List<M_UserFriendTable> GetFriends(string sql, params object[] args)
        {
            List<M_UserFriendTable> list = new List<M_UserFriendTable>();
            foreach (DataRow dr in SqlHelper.ExecuteTable(sql, args).Rows)
            {
                M_UserFriendTable uf = new M_UserFriendTable();
                uf.ID = Convert.ToInt32(dr["ID"]);
                uf.UserID = Convert.ToInt32(dr["UserID"]);
                uf.FriendID = Convert.ToInt32(dr["FriendID"]);
                uf.GroupID = Convert.ToInt32(dr["GroupID"]);
                // For a missing group, DBNull.ToString() gives "", so GroupName is empty rather
                // than null.
                uf.GroupName = dr["GroupName"].ToString();
                list.Add(uf);
            }
            return list;
        }
        //无记录时返回空对象
        static T First<T>(List<T> list) where T : new()
        {
            // T must have a parameterless constructor so that an empty result can still return an
            // object whose id is 0.
            return list.Count > 0 ? list[0] : new T();
        }
    }
}
