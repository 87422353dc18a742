using System;

/// <summary>
/// One role the account played, as the login screen lists it.
/// </summary>
[Serializable]
public class UserLoginInfo
{
    public long _roleId;
    public string _name;
    public int _lv;
    public int _serverId;
    public string _iconName;
    public string _userId;
}
