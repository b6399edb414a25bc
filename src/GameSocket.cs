/*
 * Keeps one TCP connection to the game server behind a lazily created instance. SendMsg builds a
 * big-endian frame and connects on first use. Connect starts a background thread that reads frames
 * until the stream ends and queues each reply under a lock on SocketEventHandle's queue, for the
 * main thread to dispatch. A send error or a read error closes the connection and clears client,
 * so the next send reconnects.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using System.Threading;

/// <summary>
/// 与游戏服务器的长连接（TCP）。每条消息：int32 长度（其后的字节数）、int32 消息码、UTF-8 内容，均为大端。
/// 第一次发送时连接；读线程把回复放进 SocketEventHandle 的队列，由主线程分发。
/// </summary>
public class GameSocket
{
    private static GameSocket _instance;

    /// <summary>服务器地址，启动时由 settings 的 socketHost/socketPort 设置</summary>
    public static string host = "127.0.0.1";
    public static int port = 8702;

    private TcpClient client;
    private NetworkStream stream;

    public static GameSocket Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameSocket();
            }
            return _instance;
        }
    }

    /// <summary>
    /// 发送一条消息；ShowLoadUI 为 1 时显示加载界面直到收到回复。连接或发送失败时记录错误、
    /// 关闭加载界面并断开，下次发送时重新连接。
    /// </summary>
    public void SendMsg(ClientRequest request)
    {
        if (request.ShowLoadUI == 1)
        {
            // The load UI is shown before any network work, and the catch below hides it again on
            // failure.
            GlobalDataScript.showLoadUI(true);
        }
        byte[] body = Encoding.UTF8.GetBytes(request.messageContent ?? "");
        byte[] frame = new byte[8 + body.Length];
        // The length counts the code and the body but not itself: a 5-byte body gives length 9 and
        // a 13-byte frame.
        WriteInt(frame, 0, 4 + body.Length);
        WriteInt(frame, 4, request.headCode);
        Array.Copy(body, 0, frame, 8, body.Length);
        try
        {
            if (client == null)
            {
                // Connect throws when the server cannot be reached, and the catch below handles
                // that.
                Connect();
            }
            stream.Write(frame, 0, frame.Length);
        }
        catch (Exception e)
        {
            LogUtil.error("socket " + host + ":" + port + " 发送失败: " + e.Message);
            // When connecting failed, client is still null and Close returns at once.
            Close(client);
            GlobalDataScript.showLoadUI(false);
        }
    }

    private void Connect()
    {
        TcpClient c = new TcpClient();
        c.Connect(host, port);
        // client is set only after Connect succeeds, so a failed attempt leaves the instance
        // unconnected.
        client = c;
        stream = c.GetStream();
        // The thread captures c, not the field, so it reads and closes only its own connection.
        Thread reader = new Thread(() => Read(c));
        reader.IsBackground = true;
        reader.Start();
    }

    /// <summary>读线程：每条回复成为 ClientResponse {headCode, message}，放进队列</summary>
    private void Read(TcpClient c)
    {
        try
        {
            NetworkStream s = c.GetStream();
            byte[] head = new byte[8];
            while (true)
            {
                // A closed or failed stream throws here, which leaves the loop through the catch.
                s.ReadExactly(head, 0, 8);
                int length = ReadInt(head, 0);
                // The length includes the four-byte code, so the body has length - 4 bytes; length
                // 4 gives an empty message.
                byte[] body = new byte[length - 4];
                s.ReadExactly(body, 0, body.Length);
                ClientResponse response = new ClientResponse();
                response.headCode = ReadInt(head, 4);
                response.message = Encoding.UTF8.GetString(body);
                Enqueue(response);
            }
        }
        catch (Exception e)
        {
            LogUtil.info("socket 连接已断开: " + e.Message);
        }
        Close(c);
    }

    private static void Enqueue(ClientResponse response)
    {
        Queue<ClientResponse> queue = SocketEventHandle.Instance._ClientResponseQueue;
        lock (queue)
        {
            queue.Enqueue(response);
        }
    }

    /// <summary>断开 c；是当前连接时，下次发送重新连接</summary>
    private void Close(TcpClient c)
    {
        if (c == null)
        {
            return;
        }
        c.Close();
        // client is cleared only if it still refers to c, so an older reader thread closing down
        // cannot drop a newer connection.
        Interlocked.CompareExchange(ref client, null, c);
    }

    private static void WriteInt(byte[] buffer, int offset, int value)
    {
        // Most significant byte first: 9 is written as 00 00 00 09.
        buffer[offset] = (byte)(value >> 24);
        buffer[offset + 1] = (byte)(value >> 16);
        buffer[offset + 2] = (byte)(value >> 8);
        buffer[offset + 3] = (byte)value;
    }

    private static int ReadInt(byte[] buffer, int offset)
    {
        // Reverses WriteInt: bytes 00 00 00 09 read back as 9.
        return (buffer[offset] << 24) | (buffer[offset + 1] << 16) | (buffer[offset + 2] << 8) | buffer[offset + 3];
    }
}
