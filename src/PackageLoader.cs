/// <summary>
/// The resource packages fetched at run time on a dynamic-load build. This client loads
/// everything from Resources (Global.IsDynamicLoad is false), so there is no package to forget:
/// DelInitPackage only frees the assets nothing uses any more.
/// </summary>
public class PackageLoader
{
    private static PackageLoader _instance;

    public static PackageLoader Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new PackageLoader();
            }
            return _instance;
        }
    }

    public void DelInitPackage(string packageName)
    {
        PGResouceManage.Instance.AutoDestroy();
    }
}
