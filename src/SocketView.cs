/*
 * Thin wrapper that forwards connect, close and send to the shared CSocketNetwork. Its constructor
 * gives the network the shared MonoContext for coroutines.
 */
using System.Net;

public class SocketView : ScriptViewBase
{
	public SocketView() : base()
	{
		CSocketNetwork.sharedNetwork.SetCoroutine(MonoContext.sharedMonoContext);
	}
	public void Connect(IPAddress ipaddress, int port)
	{
		CSocketNetwork.sharedNetwork.Connect (ipaddress, port);
	}

	public void Close()
	{
		CSocketNetwork.sharedNetwork.Close ();
	}
	
	public void Send(short cmd, object data)
	{
		CSocketNetwork.sharedNetwork.Send (cmd, data);
	}
}
