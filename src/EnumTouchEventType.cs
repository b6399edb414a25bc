/// <summary>
/// 触摸事件类型
/// </summary>
public enum EnumTouchEventType
{
    OnClick,
    OnDown,
    OnUp,
    OnEnter,
    OnExit
}
