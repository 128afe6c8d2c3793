using NUnit.Framework;

[TestFixture]
public class FriendTests
{
    [Test]
    public void FriendSendShowsInviteLinkOfSignedInUser()
    {
        foreach (string label in new string[] { "邀请甲", "邀请乙" })
        {
            Browser b = Browser.SignIn(label);
            StringAssert.Contains(">http://127.0.0.1:8080/User/Register.aspx?SendID=" + b.UserID + "<", b.Get("FriendSend.aspx"));
        }
    }
}
