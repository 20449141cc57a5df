using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using LitJson;
using UnityEngine;
using Xunit;

/// <summary>
/// The game server's side of the socket protocol, on loopback, as CSocket and CSocketNetwork expect it:
/// frames of magic 0xF1F2F3F4, length, cmd, seq, compress flag (big-endian) and a body that is plain
/// for cmd 0 / -1 and RC4 under the Diffie-Hellman secret for every other cmd.
/// </summary>
sealed class NetworkGameServer : IDisposable
{
    // RFC 2409 group 2 (1024-bit MODP), generator 2
    static readonly BigInteger P = BigInteger.Parse(
        "00FFFFFFFFFFFFFFFFC90FDAA22168C234C4C6628B80DC1CD129024E088A67CC74020BBEA63B139B22514A08798E3404DD"
        + "EF9519B3CD3A431B302B0A6DF25F14374FE1356D6D51C245E485B576625E7EC6F44C42E9A637ED6B0BFF5CB6F406B7ED"
        + "EE386BFB5A899FA5AE9F24117C4B1FE649286651ECE65381FFFFFFFFFFFFFFFF", NumberStyles.HexNumber);

    public sealed class Frame
    {
        public short Cmd;
        public int Seq;
        public byte[] Raw;
        public string Text;
        public JsonData Json { get { return JsonMapper.ToObject(Text); } }
    }

    readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
    TcpClient client;
    NetworkStream stream;
    public string Secret;
    public string ClientFingerprint;
    public byte[] LastWritten;

    public NetworkGameServer() { listener.Start(); }
    public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

    public void Accept()
    {
        Task<TcpClient> accept = listener.AcceptTcpClientAsync();
        if (!accept.Wait(5000)) throw new TimeoutException("the game did not connect");
        client = accept.Result;
        client.ReceiveTimeout = 5000;
        stream = client.GetStream();
    }

    /// <summary>Answers the two-step key exchange; the agreed secret keys RC4 from then on.</summary>
    public void Handshake(string randomString = "r4nd0m")
    {
        Frame first = Read();
        BigInteger priv = new BigInteger(RandomNumberGenerator.GetBytes(32), isUnsigned: true) + 2;
        Secret = BigInteger.ModPow(BigInteger.Parse((string)first.Json["publicKey"]), priv, P).ToString();
        Write(-1, first.Seq, "{\"result\":0,\"type\":1,\"publicKey\":\"" + BigInteger.ModPow(2, priv, P) + "\",\"randomeString\":\"" + randomString + "\"}");
        Frame second = Read();
        ClientFingerprint = (string)second.Json["fingerprint"];
        string expected = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(Secret + randomString))).ToLowerInvariant();
        if (ClientFingerprint != expected) throw new InvalidDataException("fingerprint " + ClientFingerprint + " != " + expected);
        Write(-1, second.Seq, "{\"result\":0,\"type\":2}");
    }

    public Frame Read()
    {
        byte[] head = new byte[15];
        stream.ReadExactly(head);
        if (BE(head, 0, 4) != 0xF1F2F3F4u) throw new InvalidDataException("bad magic");
        Frame f = new Frame { Cmd = (short)BE(head, 8, 2), Seq = (int)BE(head, 10, 4) };
        f.Raw = new byte[(int)BE(head, 4, 4) - 7];
        stream.ReadExactly(f.Raw);
        f.Text = Encoding.UTF8.GetString(f.Cmd == 0 || f.Cmd == -1 ? f.Raw : Rc4(f.Raw));
        return f;
    }

    public void Write(short cmd, int seq, string text, int splitAt = 0)
    {
        byte[] body = Encoding.UTF8.GetBytes(text);
        if (cmd != 0 && cmd != -1) body = Rc4(body);
        byte[] frame = new byte[15 + body.Length];
        PutBE(frame, 0, 4, 0xF1F2F3F4u);
        PutBE(frame, 4, 4, (uint)(body.Length + 7));
        PutBE(frame, 8, 2, (ushort)cmd);
        PutBE(frame, 10, 4, (uint)seq);
        body.CopyTo(frame, 15);
        LastWritten = body;
        if (splitAt > 0)
        {
            // the frame in two writes with a pause, so the game gets it in two reads
            stream.Write(frame, 0, splitAt);
            Thread.Sleep(100);
        }
        stream.Write(frame, splitAt, frame.Length - splitAt);
    }

    // plain RC4 keyed with the secret's UTF-8 text, written from the algorithm, not from the game
    byte[] Rc4(byte[] data)
    {
        byte[] key = Encoding.UTF8.GetBytes(Secret);
        int[] s = new int[256];
        for (int i = 0; i < 256; i++) s[i] = i;
        for (int i = 0, j = 0; i < 256; i++)
        {
            j = (j + s[i] + key[i % key.Length]) & 255;
            (s[i], s[j]) = (s[j], s[i]);
        }
        byte[] result = new byte[data.Length];
        for (int n = 0, i = 0, j = 0; n < data.Length; n++)
        {
            i = (i + 1) & 255;
            j = (j + s[i]) & 255;
            (s[i], s[j]) = (s[j], s[i]);
            result[n] = (byte)(data[n] ^ s[(s[i] + s[j]) & 255]);
        }
        return result;
    }

    static uint BE(byte[] b, int at, int n) { uint v = 0; for (int i = 0; i < n; i++) v = (v << 8) | b[at + i]; return v; }
    static void PutBE(byte[] b, int at, int n, uint v) { for (int i = n - 1; i >= 0; i--, v >>= 8) b[at + i] = (byte)v; }

    /// <summary>Closes gracefully: ends its sending side, reads what the game still sends until it closes too.</summary>
    public void Dispose()
    {
        Drop();
        listener.Stop();
    }

    public void Drop()
    {
        if (client != null)
        {
            try
            {
                client.Client.Shutdown(SocketShutdown.Send);
                client.Client.ReceiveTimeout = 2000;
                byte[] sink = new byte[4096];
                while (client.Client.Receive(sink) > 0) { }
            }
            catch (SocketException) { }
            client.Close();
            client = null;
        }
    }
}

/// <summary>
/// An HTTP server on loopback that the game reaches as its proxy (as BootScene points every request of
/// the scripts at one), so whatever address the code names, the request lands here.
/// </summary>
sealed class NetworkHttpServer : IDisposable
{
    readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
    readonly ManualResetEventSlim stopped = new ManualResetEventSlim();
    public readonly System.Collections.Concurrent.ConcurrentQueue<string> Requests = new System.Collections.Concurrent.ConcurrentQueue<string>();
    public int Status = 200;
    public string Body = "";
    public bool Silent;

    public NetworkHttpServer()
    {
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public string Url { get { return "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port; } }

    void Serve()
    {
        try
        {
            while (true)
            {
                TcpClient c = listener.AcceptTcpClient();
                ThreadPool.QueueUserWorkItem(_ => Answer(c));
            }
        }
        catch (SocketException) { }
        catch (ObjectDisposedException) { }
    }

    void Answer(TcpClient c)
    {
        using (c)
        {
            try
            {
                NetworkStream s = c.GetStream();
                StreamReader reader = new StreamReader(s, Encoding.ASCII);
                Requests.Enqueue(reader.ReadLine());
                while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                if (Silent)
                {
                    stopped.Wait(5000);
                    return;
                }
                byte[] body = Encoding.UTF8.GetBytes(Body);
                byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + Status + " X\r\nContent-Type: application/json\r\nContent-Length: "
                    + body.Length + "\r\nConnection: close\r\n\r\n");
                s.Write(head, 0, head.Length);
                s.Write(body, 0, body.Length);
            }
            catch (IOException) { }
            catch (SocketException) { }
        }
    }

    public void Dispose()
    {
        stopped.Set();
        listener.Stop();
    }
}
