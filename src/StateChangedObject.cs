/// <summary>
/// UI状态变化事件
/// </summary>
public delegate void StateChangedObject(object sender, EnumObjectState newState, EnumObjectState oldState);
