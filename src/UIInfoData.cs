/// <summary>
/// Pairs a show flag with a parameter array; both properties are set only by the constructor.
/// </summary>
public class UIInfoData
{
    public UIInfoData(bool isShow, object[] _uiParams)
    {
        this.IsShow = isShow;
        this.UIParams = _uiParams;
    }

    public bool IsShow { get; private set; }
    public object[] UIParams { get; private set; }
}
