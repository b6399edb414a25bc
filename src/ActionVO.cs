using System;

[Serializable]
public class ActionVO
{
    /// <summary>
    /// 动作编号
    /// </summary>
    public int actionNo;



}
