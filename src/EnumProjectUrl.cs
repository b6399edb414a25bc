/// <summary>
/// 资源加载的位置：资源服务器（默认）或本机
/// </summary>
public enum EnumProjectUrl
{
    assetServer,
    localhost
}
