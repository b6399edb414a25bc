/// <summary>
/// An empty class whose constructor takes no arguments and does nothing.
/// </summary>
public class SendMsgServer {
	public SendMsgServer () {
	
	}
}
