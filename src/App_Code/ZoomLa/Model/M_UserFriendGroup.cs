namespace ZoomLa.Model
{
    public class M_UserFriendGroup
    {
        public int iD { get; set; }
        public int userID { get; set; }
        public string groupName { get; set; }
        //1为黑名单，2为默认分组，0为用户自建分组
        public int blackGroup { get; set; }
        /// <summary>
        /// Sort key for group lists; equal values fall back to ID order.
        /// </summary>
        public int orderID { get; set; }
    }
}
