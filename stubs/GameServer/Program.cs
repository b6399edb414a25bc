// Stands in for the game's server: HTTP that echoes posted form fields as JSON, TCP that echoes frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// The game server, plain: `--http-port N --tcp-port M`, both on 127.0.0.1.
/// HTTP: any POST answers a JSON object of the form fields, with "Status":100 unless the form
/// sends its own Status. TCP: each frame (big-endian int32 length of what follows, int32
/// headCode, UTF-8 body) is echoed back as is. Stops on stdin close or Ctrl+C; the tests Start it in
/// their own process instead.
/// </summary>
public static class GameServer
{
    public static int Main(string[] args)
    {
        int httpPort = 8701;
        int tcpPort = 8702;
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--http-port")
            {
                httpPort = int.Parse(args[++i]);
            }
            else if (args[i] == "--tcp-port")
            {
                tcpPort = int.Parse(args[++i]);
            }
        }

        int[] ports = Start(httpPort, tcpPort);
        Console.WriteLine("GameServer listening http 127.0.0.1:" + ports[0] + " tcp 127.0.0.1:" + ports[1]);
        Console.Out.Flush();

        ManualResetEventSlim stop = new ManualResetEventSlim();
        Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
        new Thread(() =>
        {
            // stdin closed: the one who started us is gone
            while (Console.In.ReadLine() != null)
            {
            }
            stop.Set();
        }) { IsBackground = true }.Start();

        stop.Wait();
        return 0;
    }

    /// <summary>
    /// Starts serving in this process, until it ends; a port of 0 takes a free one.
    /// Answers the HTTP and TCP ports.
    /// </summary>
    public static int[] Start(int httpPort, int tcpPort)
    {
        TcpListener tcp = new TcpListener(IPAddress.Loopback, tcpPort);
        tcp.Start();
        if (httpPort == 0)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            httpPort = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
        }
        HttpListener http = new HttpListener();
        http.Prefixes.Add("http://127.0.0.1:" + httpPort + "/");
        http.Start();

        Task.Run(() => ServeHttp(http));
        Task.Run(() => ServeTcp(tcp));
        return new[] { httpPort, ((IPEndPoint)tcp.LocalEndpoint).Port };
    }

    private static async Task ServeHttp(HttpListener http)
    {
        while (true)
        {
            HttpListenerContext ctx;
            try
            {
                ctx = await http.GetContextAsync();
            }
            catch (Exception)
            {
                return;
            }
            _ = Task.Run(() => Answer(ctx));
        }
    }

    private static void Answer(HttpListenerContext ctx)
    {
        try
        {
            HttpListenerResponse res = ctx.Response;
            if (ctx.Request.HttpMethod != "POST")
            {
                res.StatusCode = 405;
                res.Close();
                return;
            }
            string body;
            using (StreamReader reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            Dictionary<string, object> fields = new Dictionary<string, object>();
            string type = ctx.Request.ContentType ?? "";
            if (type.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase))
            {
                ReadMultipart(body, type, fields);
            }
            else
            {
                ReadUrlEncoded(body, fields);
            }
            if (!fields.ContainsKey("Status"))
            {
                fields["Status"] = 100;
            }
            byte[] json = JsonSerializer.SerializeToUtf8Bytes(fields);
            res.ContentType = "application/json; charset=utf-8";
            res.ContentLength64 = json.Length;
            res.OutputStream.Write(json, 0, json.Length);
            res.Close();
        }
        catch (Exception e)
        {
            Console.Error.WriteLine("http: " + e.Message);
        }
    }

    /// <summary>a=1&amp;b=x+y (the WWWForm way)</summary>
    private static void ReadUrlEncoded(string body, Dictionary<string, object> fields)
    {
        foreach (string pair in body.Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            int eq = pair.IndexOf('=');
            string key = eq < 0 ? pair : pair.Substring(0, eq);
            string value = eq < 0 ? "" : pair.Substring(eq + 1);
            fields[Unescape(key)] = Unescape(value);
        }
    }

    private static string Unescape(string s)
    {
        return Uri.UnescapeDataString(s.Replace('+', ' '));
    }

    /// <summary>Text parts only: each part's name="..." and its content.</summary>
    private static void ReadMultipart(string body, string type, Dictionary<string, object> fields)
    {
        int at = type.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
        if (at < 0)
        {
            return;
        }
        string boundary = "--" + type.Substring(at + 9).Trim('"', ' ');
        foreach (string part in body.Split(boundary))
        {
            int headEnd = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
            int nameAt = part.IndexOf("name=\"", StringComparison.Ordinal);
            if (headEnd < 0 || nameAt < 0 || nameAt > headEnd)
            {
                continue;
            }
            string name = part.Substring(nameAt + 6, part.IndexOf('"', nameAt + 6) - nameAt - 6);
            string value = part.Substring(headEnd + 4);
            if (value.EndsWith("\r\n"))
            {
                value = value.Substring(0, value.Length - 2);
            }
            fields[name] = value;
        }
    }

    private static async Task ServeTcp(TcpListener tcp)
    {
        while (true)
        {
            TcpClient client;
            try
            {
                client = await tcp.AcceptTcpClientAsync();
            }
            catch (Exception)
            {
                return;
            }
            _ = Task.Run(() => Echo(client));
        }
    }

    /// <summary>Echoes every frame of one client until it closes or sends a bad length.</summary>
    private static async Task Echo(TcpClient client)
    {
        using (client)
        {
            try
            {
                NetworkStream stream = client.GetStream();
                byte[] head = new byte[4];
                while (true)
                {
                    await stream.ReadExactlyAsync(head, 0, 4);
                    int length = (head[0] << 24) | (head[1] << 16) | (head[2] << 8) | head[3];
                    if (length < 4 || length > 16 * 1024 * 1024)
                    {
                        return;
                    }
                    byte[] frame = new byte[4 + length];
                    Array.Copy(head, frame, 4);
                    await stream.ReadExactlyAsync(frame, 4, length);
                    await stream.WriteAsync(frame, 0, frame.Length);
                }
            }
            catch (Exception)
            {
                // the client went away
            }
        }
    }
}
