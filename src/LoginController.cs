/// <summary>
/// What the login chose: the account's user id and the server logged in to.
/// </summary>
public class LoginController
{
    public class ServerInfo
    {
        public int _id = 0;
        public string _name = string.Empty;
    }

    private static LoginController _instance = null;

    public ServerInfo _curLoginServer = new ServerInfo();
    public string _userId = string.Empty;

    public static LoginController Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LoginController();
            }
            return _instance;
        }
    }
}
