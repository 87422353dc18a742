namespace ixteTro
{
    /// <summary>
    /// AddFriend is FriendCardInfo.friendType's default.
    /// </summary>
    public enum FriendType
    {
        AddFriend = 1
    }
}
