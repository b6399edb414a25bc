/// <summary>
/// 游戏全局设置类
/// </summary>
public class GameContext
{

    //本地资源文件夹（localhost时使用）
    public static string localAssetURL = "F:\\UnityClient\\WN01_UI\\AssetBundle2\\DoAndroid\\";

    /// <summary>
    /// 加载文件的路径
    /// </summary>
    /// <value>The base URL.</value>
    public static string baseAssetURL
    {
        get
        {
            // Only the localhost value selects the local folder; any other value returns the
            // remote address. projectLoad is static and keeps the enum's zero value until
            // SetEnumProjectUrl is called.
            if (projectLoad == EnumProjectUrl.localhost)
            {
                return localAssetURL;
            }
            else
            {

                return "http://resource.develop.example/S01_TianDaoMoNiQi_NewVersion/Temp/DoAndroid/";
            }


        }
        
    }

    //资源版本号
    public static string assetRegisterURL
    {
        get
        {
            return "config/Q_AssetRegisterData.json";
        }


    }



    /// <summary>
    /// 模拟器和真机之间的转换
    /// </summary>
    /// <param name="_projectLoad">Project load.</param>
    public static void SetEnumProjectUrl(EnumProjectUrl _projectLoad)
    {
        // This one static field is shared by every reader of baseAssetURL.
        projectLoad = _projectLoad;
    }



    static EnumProjectUrl projectLoad;

    //是全量还是增量
    public static HotUpdateType hotUpdateType;



}
