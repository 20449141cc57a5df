/*
 * Fills the server-selection view with one item per entry of ServerListProxy.SourceData, and gives
 * each item its own ServerItemMediator named by the server SID. Binding happens at registration if
 * the proxy already reports IsDone. Otherwise it happens when a PROXY_IS_DONE notification
 * carrying that proxy arrives. Removal unregisters the item mediators under the same name scheme
 * and then destroys the view.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class SelectServerMediator : Mediator
{
	public new const string NAME = "SelectServerMediator";
	public SelectServerMediator(SelectServerView _view) : base(NAME, _view)
	{
	}
	public SelectServerView Component
	{
		get{ return ViewComponent as SelectServerView;}
	}
	public override void OnRegister()
	{
		base.OnRegister ();
		ServerListProxy proxy = Facade.RetrieveProxy (ServerListProxy.NAME) as ServerListProxy;
		// Binding is skipped while the proxy is absent or still loading; the PROXY_IS_DONE handler
		// covers the later case.
		if(proxy != null && proxy.IsDone)
		{
			BindServerList();
		}
	}
	public override void OnRemove()
	{
		base.OnRemove ();
		ServerListProxy proxy = Facade.RetrieveProxy (ServerListProxy.NAME) as ServerListProxy;
		if(proxy != null && proxy.SourceData != null)
		{
			for(int i = 0; i < proxy.SourceData.Count; ++ i)
			{
				// Must match ServerItemMediator's naming, NAME + "_" + SID; for example, SID 7
				// gives ServerItemMediator_7.
				Facade.RemoveMediator("ServerItemMediator_" + proxy.SourceData[i].SID);
			}
		}
		GameObject.Destroy(Component.gameObject);
	}
	
	public override IList<string> ListNotificationInterests()
	{
		return new List<string>()
		{
			NotificationType.PROXY_IS_DONE
		};
	}
	
	public override void HandleNotification(INotification notification)
	{
		switch (notification.Name)
		{
		case NotificationType.PROXY_IS_DONE:
			{
				Proxy proxy = notification.Body as Proxy;
				if(string.Compare(proxy.ProxyName, ServerListProxy.NAME) == 0)
				{
					BindServerList();
				}
				break;
			}
		}
	}
	
	private void BindServerList()
	{
		ServerListProxy proxy = Facade.RetrieveProxy (ServerListProxy.NAME) as ServerListProxy;
		
		for(int i = 0; i < proxy.SourceData.Count; ++ i)
		{
			ServerItemView view = PrefabManager.SharedPrefabManager.Create<ServerItemView>("ServerItem");
			Facade.RegisterMediator(new ServerItemMediator(view, proxy.SourceData[i].SID));
			Component.AddServerItem(view);
		}
	}
}
