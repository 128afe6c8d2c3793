namespace ZoomLa.Model
{
    public class M_UserBase
    {
        /// <summary>
        /// Empty, not null, when GetUserBaseByuserid finds no row.
        /// </summary>
        public string UserFace { get; set; }
    }
}
