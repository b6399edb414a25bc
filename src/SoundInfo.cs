/// <summary>
/// 声音信息
/// </summary>
public class SoundInfo
{
}
