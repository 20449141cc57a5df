/*
 * Gives the boot tests a loopback HTTP server that is also set as the process-wide proxy, so any
 * address the game code requests reaches it. BootServerScene.Serve starts a BootServer with a
 * reply function that maps a request target to body bytes (null gives 404), and points both
 * WebRequest's and HttpClient's default proxy at it; Dispose stops the server and puts back the
 * proxies captured when the scene was built. BootServer accepts connections on a background task
 * and handles each one on its own task. Each handler parses the request head, records the request
 * in a concurrent queue, then answers with a full, ranged or header-only response. Tests read that
 * queue through WaitFor or Requests.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;

/// <summary>A test scene with the test's own server on loopback, set as the HTTP proxy (as
/// BootScene.Build does), so whatever address the code names reaches it.</summary>
public abstract class BootServerScene : TestScene, IDisposable
{
    /// <summary>
    /// Captured when the scene is constructed, before any Serve call replaces the defaults, so
    /// Dispose can restore whatever proxies the process had.
    /// </summary>
    readonly IWebProxy oldWebProxy = WebRequest.DefaultWebProxy;
    readonly IWebProxy oldClientProxy = HttpClient.DefaultProxy;
    protected BootServer server;

    protected static byte[] Text(string s) { return Encoding.UTF8.GetBytes(s); }

    protected BootServer Serve(Func<string, byte[]> reply)
    {
        server = new BootServer(reply);
        // As a proxy the server receives absolute request targets (the full address), which is why
        // reply functions match on Contains, EndsWith or StartsWith of the whole target.
        WebRequest.DefaultWebProxy = HttpClient.DefaultProxy = new WebProxy(server.Url);
        // Reset to null on each Serve, so a test does not start with the value a previous test
        // left in this static.
        P1LogMessage.LoginLog_s = null;
        return server;
    }

    // Frames with wall-clock pauses, for work that the code hands to other threads.
    protected static bool RunUntilAnswered(Func<bool> done)
    {
        for (int i = 0; i < 200 && !done(); i++)
        {
            FrameLoop.Step();
            Thread.Sleep(20);
        }
        return done();
    }

    void IDisposable.Dispose()
    {
        // server is null when the test never called Serve; stopping the listener also ends the
        // accept loop.
        server?.Dispose();
        WebRequest.DefaultWebProxy = oldWebProxy;
        HttpClient.DefaultProxy = oldClientProxy;
        base.Dispose();
    }
}

/// <summary>A plain HTTP server on loopback (also serves as proxy): answers by request target, with
/// HEAD and byte ranges; records each request.</summary>
public sealed class BootServer : IDisposable
{
    /// <summary>
    /// Target is the unescaped request target, Range is the raw Range header or null, and Body is
    /// the UTF-8 body, which is empty when there is no Content-Length.
    /// </summary>
    public sealed class Request { public string Method, Target, Range, Body; }

    /// <summary>
    /// Port 0 lets the OS pick a free port; Url reads the actual port after Start.
    /// </summary>
    readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
    readonly Func<string, byte[]> reply;
    /// <summary>
    /// Handlers enqueue on pool threads while the test thread counts and copies, hence a concurrent
    /// queue.
    /// </summary>
    readonly ConcurrentQueue<Request> requests = new ConcurrentQueue<Request>();
    public readonly string Url;

    public BootServer(Func<string, byte[]> reply)
    {
        this.reply = reply;
        listener.Start();
        Url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
        System.Threading.Tasks.Task.Run(Accept);
    }

    /// <summary>
    /// A snapshot: requests recorded after the call do not appear in the returned list.
    /// </summary>
    public List<Request> Requests { get { return requests.ToList(); } }

    /// <summary>
    /// Polls up to 100 times at 50 ms (about five seconds) until at least count recorded requests
    /// satisfy match; for example, count 2 needs two matching requests.
    /// </summary>
    public bool WaitFor(Func<Request, bool> match, int count = 1)
    {
        for (int i = 0; i < 100; i++)
        {
            if (requests.Count(match) >= count) return true;
            Thread.Sleep(50);
        }
        return false;
    }

    /// <summary>
    /// The using block disposes the ZipOutputStream, which writes the archive's end records before
    /// ToArray reads the bytes; MemoryStream.ToArray still works after the stream is closed.
    /// </summary>
    public static byte[] Zip(string entry, string text)
    {
        MemoryStream ms = new MemoryStream();
        using (ZipOutputStream zip = new ZipOutputStream(ms))
        {
            zip.PutNextEntry(new ZipEntry(entry));
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            zip.Write(bytes, 0, bytes.Length);
        }
        return ms.ToArray();
    }

    /// <summary>
    /// When Dispose stops the listener, AcceptTcpClientAsync throws and the loop returns. Each
    /// client is handled on its own task, so a slow handler does not hold up later accepts; an
    /// IOException from a dropped connection is swallowed, and the client is disposed either way.
    /// </summary>
    async System.Threading.Tasks.Task Accept()
    {
        while (true)
        {
            TcpClient client;
            try { client = await listener.AcceptTcpClientAsync(); }
            catch (Exception) { return; }
            _ = System.Threading.Tasks.Task.Run(() => { using (client) { try { Handle(client.GetStream()); } catch (IOException) { } } });
        }
    }

    /// <summary>
    /// Reads the head byte by byte, so no body bytes are consumed into the header buffer, until the
    /// blank line ending the head; if the peer closes first, nothing is recorded or answered.
    /// </summary>
    void Handle(NetworkStream stream)
    {
        List<byte> head = new List<byte>();
        while (head.Count < 4 || head[head.Count - 4] != '\r' || head[head.Count - 1] != '\n' || head[head.Count - 2] != '\r')
        {
            int b = stream.ReadByte();
            if (b < 0) return;
            head.Add((byte)b);
        }
        // Splitting on CRLF leaves empty strings from the blank line; the ':' filter drops them
        // along with the request line. Header names are lower-cased, so the lookups below ignore
        // case.
        string[] lines = Encoding.ASCII.GetString(head.ToArray()).Split("\r\n");
        string[] first = lines[0].Split(' ');
        Dictionary<string, string> headers = lines.Skip(1).Where(l => l.Contains(':'))
            .ToDictionary(l => l.Substring(0, l.IndexOf(':')).Trim().ToLowerInvariant(), l => l.Substring(l.IndexOf(':') + 1).Trim());
        // Sends 100 Continue before reading the body, so clients that wait for it after sending
        // Expect go on to send the body.
        if (headers.TryGetValue("expect", out string expect) && expect.Contains("100")) Write(stream, Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n"));
        // The body length comes only from Content-Length; if the peer closes early, the loop stops
        // and the unread bytes stay zero.
        byte[] body = new byte[headers.TryGetValue("content-length", out string len) ? int.Parse(len) : 0];
        for (int read = 0; read < body.Length;) { int n = stream.Read(body, read, body.Length - read); if (n <= 0) break; read += n; }
        Request request = new Request { Method = first[0], Target = Uri.UnescapeDataString(first[1]), Body = Encoding.UTF8.GetString(body) };
        headers.TryGetValue("range", out request.Range);
        requests.Enqueue(request);

        // reply sees the unescaped target; a null reply becomes 404 with an empty body.
        byte[] content = reply(request.Target);
        string status = content == null ? "404 Not Found" : "200 OK", extra = string.Empty;
        content = content ?? new byte[0];
        // Example: with 27 bytes of content, bytes=25-34 gives to = min(34, 26) = 26, a
        // Content-Range of bytes 25-26/27, and two bytes sent; a from past the end yields an empty
        // body through Take(Max(0, …)).
        if (request.Range != null && request.Range.StartsWith("bytes="))
        {
            string[] ends = request.Range.Substring(6).Split('-');
            int from = int.Parse(ends[0]), to = Math.Min(int.Parse(ends[1]), content.Length - 1);
            status = "206 Partial Content";
            extra = "Content-Range: bytes " + from + "-" + to + "/" + content.Length + "\r\n";
            content = content.Skip(from).Take(Math.Max(0, to - from + 1)).ToArray();
        }
        // Connection: close means one exchange per connection; the handler's using then disposes
        // the client.
        string response = "HTTP/1.1 " + status + "\r\nContent-Length: " + content.Length + "\r\n" + extra + "Connection: close\r\n\r\n";
        Write(stream, Encoding.ASCII.GetBytes(response));
        // HEAD gets the same headers, including the full Content-Length, but no body, which lets a
        // client learn a file's size without downloading it.
        if (request.Method != "HEAD") Write(stream, content);
    }

    static void Write(Stream s, byte[] b) { s.Write(b, 0, b.Length); s.Flush(); }

    public void Dispose() { listener.Stop(); }
}
