/// <summary>
/// UI层级
/// </summary>
public enum EnumLayer
{
    Normal,
    PopWindow
}
