/// <summary>
/// 发往游戏服务器的消息：消息码、内容，以及是否显示加载界面（1 显示，直到收到回复）
/// </summary>
public class ClientRequest
{
    public int headCode;
    public string messageContent;
    public int ShowLoadUI;
}
