//购买
public class BuyRequest:ClientRequest
{
    /// <summary>
    /// BUY_REQUEST is a static field, so the value it holds at run time is used.
    /// </summary>
    public BuyRequest(string data)
    {
        headCode = Headcode.BUY_REQUEST;
        messageContent = data;
        ShowLoadUI = 1;
    }
}
