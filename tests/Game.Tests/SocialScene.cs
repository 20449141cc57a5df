using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;

/// <summary>
/// The social screens' scene: a signed-in player, the persistent MonoContext, the wait indicator and
/// the menu sound player (the plainest form of their prefabs), and the game's socket connected to a
/// loopback game server of the test's own (SocialServer).
/// </summary>
public abstract class SocialScene : TestScene, IDisposable
{
    protected readonly SocialServer Server;
    protected readonly NetWait Wait;
    readonly Delivered m_Delivered = new Delivered();

    /// <summary>Sees every message the game's network loop hands to its processors (and takes none).</summary>
    sealed class Delivered : INetworkProcessor
    {
        public int Count;
        public bool Enabled { get { return true; } }
        public bool Process(CSocketMsg msg) { Count++; return false; }
    }

    protected SocialScene()
    {
        StaticInfo.Setting = new GameSetting();
        StaticInfo.Setting.Uid = "u1";
        StaticInfo.modelSound = null;
        UISkipScript.curSceneType = UISkipScript.Type.Login;

        ForgetRunners();
        GameObject persistent = new GameObject("PersistentObject");
        persistent.AddComponent<MonoContext>();

        GameObject waitObj = new GameObject("UIWaittingPrefabTest");
        Wait = waitObj.AddComponent<NetWait>();
        Wait.UIWait = new GameObject("UIWait").transform;
        Wait.UIWait.parent = waitObj.transform;
        NetworkMono.mWaitting = Wait;

        GameObject sound = new GameObject("UIAudioMgr");
        sound.SetActive(false);
        UIAudioMgr audio = sound.AddComponent<UIAudioMgr>();
        audio.effectDic = new Dictionary<string, AudioClip>();
        foreach (string name in new[] { "", "Button_UI", "CloseButton_UI", "GoldButton_UI", "Open_UI", "RewardButton_UI", "Show_Goods", "Warning_UI", "Match" })
            audio.effectDic[name] = null;
        StaticInfo.UIMusicSource = audio;

        DiffieHellmanUtil.getInstanse().secret = SocialServer.Secret; // the key the handshake would agree
        CSocketNetwork.sharedNetwork.SetCoroutine(MonoContext.sharedMonoContext);
        CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(m_Delivered);
        Server = new SocialServer();
        CSocketNetwork.sharedNetwork.Connect(IPAddress.Loopback, Server.Port);
        StaticInfo.Setting.pn.uid = "u1";
        Until(() => Server.Received(-1) != null);
        FrameLoop.Run(2);
    }

    void IDisposable.Dispose()
    {
        Server.Dispose();
        // the game's receive thread drops the closed socket and makes a new one (briefly none)
        Until(() => { try { return !CSocketNetwork.sharedNetwork.IsConnected; } catch (NullReferenceException) { return false; } });
        CSocketNetwork.sharedNetwork.Close();
        base.Dispose();
        ForgetRunners();
    }

    /// <summary>
    /// A fresh game process for each test: the scene-wide runners (MonoContext, the bundle loader)
    /// died with the engine's objects, and the socket singleton holds the last test's server and
    /// processors.
    /// </summary>
    internal static void ForgetRunners()
    {
        const BindingFlags Static = BindingFlags.NonPublic | BindingFlags.Static;
        typeof(MonoContext).GetField("s_Context", Static).SetValue(null, null);
        typeof(ABLoader).GetField("st", Static).SetValue(null, null);
        typeof(CSocketNetwork).GetField("_sharedNetwork", Static).SetValue(null, null);
    }

    /// <summary>UI bundles as the stand-in's plain files, so that a screen's prefab load completes.</summary>
    protected static void WriteUIBundles(params string[] names)
    {
        string folder = System.IO.Path.Combine(Application.streamingAssetsPath, "UI");
        System.IO.Directory.CreateDirectory(folder);
        foreach (string name in names)
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, name + ".assetbundle"), name);
    }

    /// <summary>Runs frames until done holds, for at most five seconds of wall time.</summary>
    internal static bool Until(Func<bool> done)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!done())
        {
            if (watch.ElapsedMilliseconds > 5000) return false;
            FrameLoop.Step();
            Thread.Sleep(2);
        }
        return true;
    }

    /// <summary>Answers the game's last request of cmd and runs frames until the answer is taken.</summary>
    protected void Reply(short cmd, string json)
    {
        SocialServer.Frame request = null;
        Until(() => (request = Server.Unanswered(cmd)) != null);
        if (request == null) throw new Exception("the game sent no request " + cmd);
        request.Answered = true;
        int received = m_Delivered.Count;
        Server.Send(cmd, request.Seq, json);
        Settle(received);
    }

    /// <summary>A server push (sequence 0), then frames until it is taken.</summary>
    protected void Push(short cmd, string json)
    {
        int received = m_Delivered.Count;
        Server.Send(cmd, 0, json);
        Settle(received);
    }

    /// <summary>Runs frames until the game's network loop has handed the message on.</summary>
    void Settle(int deliveredBefore)
    {
        if (!Until(() => m_Delivered.Count > deliveredBefore)) throw new Exception("the game took no message");
        FrameLoop.Run(2);
    }
}

/// <summary>
/// A game server on loopback: reads the game's frames (flag, size, cmd, seq, compress flag, RC4
/// body) and writes frames back in the same form.
/// </summary>
public sealed class SocialServer : IDisposable
{
    public class Frame { public short Cmd; public int Seq; public string Json; public bool Answered; }

    readonly TcpListener m_Listener;
    readonly List<Frame> m_Frames = new List<Frame>();
    TcpClient m_Client;
    public const string Secret = "social-test-key";
    public int Port { get; }

    public SocialServer()
    {
        m_Listener = new TcpListener(IPAddress.Loopback, 0);
        m_Listener.Start();
        Port = ((IPEndPoint)m_Listener.LocalEndpoint).Port;
        new Thread(Serve) { IsBackground = true }.Start();
    }

    void Serve()
    {
        try
        {
            m_Client = m_Listener.AcceptTcpClient();
            NetworkStream stream = m_Client.GetStream();
            byte[] head = new byte[15];
            while (ReadAll(stream, head))
            {
                int size = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(head, 4));
                short cmd = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(head, 8));
                int seq = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(head, 10));
                byte[] body = new byte[size - 7];
                if (!ReadAll(stream, body)) break;
                if (cmd != 0 && cmd != -1) body = new RC4(Secret).make(body);
                lock (m_Frames) m_Frames.Add(new Frame { Cmd = cmd, Seq = seq, Json = Encoding.UTF8.GetString(body) });
            }
        }
        catch (Exception) { }
    }

    static bool ReadAll(NetworkStream stream, byte[] buffer)
    {
        int read = 0;
        while (read < buffer.Length)
        {
            int n = stream.Read(buffer, read, buffer.Length - read);
            if (n <= 0) return false;
            read += n;
        }
        return true;
    }

    /// <summary>The last frame of cmd the game sent, or null.</summary>
    public Frame Received(short cmd)
    {
        lock (m_Frames) return m_Frames.FindLast(f => f.Cmd == cmd);
    }

    /// <summary>The last frame of cmd not answered yet, or null.</summary>
    public Frame Unanswered(short cmd)
    {
        lock (m_Frames) return m_Frames.FindLast(f => f.Cmd == cmd && !f.Answered);
    }

    public List<Frame> All(short cmd)
    {
        lock (m_Frames) return m_Frames.FindAll(f => f.Cmd == cmd);
    }

    public void Send(short cmd, int seq, string json)
    {
        byte[] body = new RC4(Secret).make(Encoding.UTF8.GetBytes(json));
        List<byte> frame = new List<byte>();
        frame.AddRange(NetUtil.UintToBytes(CMsgHeader.PREFIX_HEADER));
        frame.AddRange(NetUtil.IntToBytes(body.Length + 7));
        frame.AddRange(NetUtil.ShortToBytes(cmd));
        frame.AddRange(NetUtil.IntToBytes(seq));
        frame.Add(0);
        frame.AddRange(body);
        m_Client.GetStream().Write(frame.ToArray(), 0, frame.Count);
    }

    public void Dispose()
    {
        try { m_Client?.Close(); } catch (Exception) { }
        m_Listener.Stop();
    }
}
