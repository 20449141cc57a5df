using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using LitJson;
using UnityEngine;
using Xunit;

/// <summary>
/// The game server's socket on loopback: the game's own CSocketNetwork connects to it, and it reads
/// the frames the game sends (the game's framing, RC4 body). Dispose closes the connection and drops
/// the shared network object, so no later test reaches this port.
/// </summary>
sealed class ModeServer : IDisposable
{
    const string Key = "mode-test-key";
    readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
    readonly List<KeyValuePair<short, string>> frames = new List<KeyValuePair<short, string>>();
    readonly TcpClient client;
    readonly Thread reader;

    public ModeServer()
    {
        DiffieHellmanUtil.getInstanse().secret = Key;
        if (MonoContext.sharedMonoContext == null) new GameObject("MonoContext").AddComponent<MonoContext>();
        CSocketNetwork.sharedNetwork.SetCoroutine(MonoContext.sharedMonoContext);
        listener.Start();
        var accept = listener.AcceptTcpClientAsync();
        CSocketNetwork.sharedNetwork.Connect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
        Assert.True(accept.Wait(5000), "the game did not connect");
        client = accept.Result;
        reader = new Thread(Read) { IsBackground = true };
        reader.Start();
        Frame(-1); // the handshake, sent from the connect callback; later sends come from the test
    }

    void Read()
    {
        try
        {
            for (Stream s = client.GetStream(); ;)
            {
                CSocketBuffer head = new CSocketBuffer(ReadExact(s, 15), false);
                head.ReadUInt32();
                int length = (int)head.ReadUInt32();
                short cmd = (short)head.ReadUInt16();
                byte[] body = ReadExact(s, length - 7);
                if (cmd != 0 && cmd != -1) body = new RC4(Key).make(body);
                lock (frames) frames.Add(new KeyValuePair<short, string>(cmd, Encoding.UTF8.GetString(body)));
            }
        }
        catch (Exception) { } // closed
    }

    static byte[] ReadExact(Stream s, int n)
    {
        byte[] b = new byte[n];
        for (int got = 0, r; got < n; got += r)
            if ((r = s.Read(b, got, n - got)) <= 0) throw new EndOfStreamException();
        return b;
    }

    /// <summary>Takes the first frame sent with this command (waits up to 5 s) and reads its body.</summary>
    public JsonData Frame(short cmd)
    {
        for (DateTime until = DateTime.Now.AddSeconds(5); DateTime.Now < until; Thread.Sleep(10))
            lock (frames)
            {
                int i = frames.FindIndex(f => f.Key == cmd);
                if (i < 0) continue;
                string body = frames[i].Value;
                frames.RemoveAt(i);
                return cmd == -1 ? null : JsonMapper.ToObject(body);
            }
        throw new Xunit.Sdk.XunitException("no frame " + cmd + " sent");
    }

    public int Count(short cmd)
    {
        Thread.Sleep(200);
        lock (frames) return frames.FindAll(f => f.Key == cmd).Count;
    }

    public void Dispose()
    {
        client.Close();
        SpinWait.SpinUntil(() => { try { return !CSocketNetwork.sharedNetwork.IsConnected; } catch (NullReferenceException) { return false; } }, 5000);
        listener.Stop();
        reader.Join(2000);
        typeof(CSocketNetwork).GetField("_sharedNetwork", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }
}

/// <summary>A signed-in player; RaceScene builds a race's Brain, UILogic (in-race panel) and player car.</summary>
public abstract class ModeScene : TestScene, IDisposable
{
    readonly NetworkReachability reach = Application.internetReachability;

    protected ModeScene()
    {
        StaticInfo.Setting = new GameSetting { Uid = "u1" };
        StaticInfo.brain = null;
    }

    protected static Brain RaceScene(StaticInfo.ModelType mode)
    {
        StaticInfo.GameModel = mode;
        Brain brain = new GameObject("Brain").AddComponent<Brain>();
        brain.uiLogic = new GameObject("UILogic").AddComponent<UILogic>();
        brain.uiLogic.GamingPanel = new GameObject("GamingPanel");
        brain.uiLogic.uiPrefabsAnchor = new GameObject("Anchor");
        brain.carContorl = new GameObject("Player").AddComponent<CarControl>();
        brain.carContorl.carStatus = brain.carContorl.gameObject.AddComponent<CarStatus>();
        brain.carContorl.brain = brain;
        return brain;
    }

    /// <summary>Hands a server message (JSON, ' for ") to a processor, as the game's network loop does.</summary>
    protected static bool Reply(INetworkProcessor p, short cmd, string json)
    {
        return p.Process(new CSocketMsg { Header = new CMsgHeader { Cmd = cmd }, JsonText = json.Replace('\'', '"') });
    }

    /// <summary>Requests through TheNet (the transporter path) then fail at once, as offline.</summary>
    protected static void Offline() { Application.internetReachability = NetworkReachability.NotReachable; }

    void IDisposable.Dispose()
    {
        Application.internetReachability = reach;
        base.Dispose();
    }
}
