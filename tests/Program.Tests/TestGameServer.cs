/// <summary>The game server stand-in, started once in the test process on free ports.</summary>
static class TestGameServer
{
    static readonly int[] ports = GameServer.Start(0, 0);

    public static string HttpPort
    {
        get { return ports[0].ToString(); }
    }

    public static string TcpPort
    {
        get { return ports[1].ToString(); }
    }
}
