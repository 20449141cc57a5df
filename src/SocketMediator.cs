/*
 * Bridges PureMVC notifications and the shared CSocketNetwork. NETWORK_CONNECT, NETWORK_MESSAGE
 * and NETWORK_CLOSE notifications become connect, send and close calls on the SocketView. Each
 * message the network passes to Process is re-broadcast as NETWORK_RECEIVE_MESSAGE. Registration
 * adds it as a network processor and removal drops it.
 */
using System.Net;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class SocketMediator : Mediator, INetworkProcessor
{
	public new const string NAME = "SocketMediator";

	public SocketMediator(SocketView _view) : base(NAME, _view)
	{

	}

	public override void OnRegister()
	{
		base.OnRegister();
		CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);
	}

	public override void OnRemove()
	{
		base.OnRemove();
		CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);
	}

	public SocketView Component
	{
		get{ return ViewComponent as SocketView;}
	}

	public override IList<string> ListNotificationInterests()
	{
		return new List<string>()
		{
			NotificationType.NETWORK_MESSAGE,
			NotificationType.NETWORK_DISCONNECT,
			NotificationType.NETWORK_CONNECT,
			NotificationType.NETWORK_CLOSE
		};
	}

	public override void HandleNotification(INotification notification)
	{
		switch(notification.Name)
		{
			case NotificationType.NETWORK_MESSAGE:
			{
				NetworkMessageArgs args = notification.Body as NetworkMessageArgs;
				Component.Send(args.CMD, args.Data);
				break;
			}
			case NotificationType.NETWORK_CONNECT:
			{
				IPEndPoint ipe = notification.Body as IPEndPoint;
				Component.Connect(ipe.Address, ipe.Port);
				break;
			}
			// Listed as an interest, but handled as a no-op.
			case NotificationType.NETWORK_DISCONNECT:
			{
				break;
			}
			case NotificationType.NETWORK_CLOSE:
			{
				Component.Close();
				break;
			}
		}
	}

	/// <summary>
	/// Re-broadcasts the message as the notification body and returns true.
	/// </summary>
	public bool Process(CSocketMsg msg)
	{
		SendNotification(NotificationType.NETWORK_RECEIVE_MESSAGE, msg);
		return true;
	}

	public bool Enabled
	{
		get{ return true;}
	}
}
