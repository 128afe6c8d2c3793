namespace ZoomLa.Model
{
    public class M_UserFriendTable
    {
        public int ID { get; set; }
        public int UserID { get; set; }
        public int FriendID { get; set; }
        public int GroupID { get; set; }
        /// <summary>
        /// Filled from the joined group row; UpdateUserFriend writes only GroupID.
        /// </summary>
        public string GroupName { get; set; }
    }
}
