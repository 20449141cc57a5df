using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class LoginNormalMediator : Mediator
{
	/// <summary>
	/// NAME hides the base Mediator name and is the key this mediator is registered under.
	/// </summary>
	public new const string NAME = "LoginNormalMediator";
	/// <summary>
	/// Retry budget shared by login and register; each button press resets it (3 for login, 5 for
	/// register) and each timeout callback decrements it.
	/// </summary>
	private int m_LoginTryTimes;
	public LoginNormalMediator( LoginNormalView _view)
		: base(NAME, _view)
	{
	}
	public LoginNormalView Component
	{
		get
		{
			return ViewComponent as LoginNormalView;
		}
	}
	/// <summary>
	/// Only these five notifications are delivered to HandleNotification.
	/// </summary>
	public override IList<string> ListNotificationInterests()
	{
		return new List<string>()
		{            
			NotificationType.NETWORK_RECEIVE_MESSAGE,
			NotificationType.PROXY_IS_DONE,
			NotificationType.LOGIN_SERVER_LIST_BUTTON,
			NotificationType.LOGIN_REGISTER_BUTTON,
			NotificationType.LOGIN_LOGIN_BUTTON
		};
	}
	/// <summary>
	/// Proxy completion is filtered by name, so only ServerListProxy finishing triggers a handler;
	/// the other proxies are ignored.
	/// </summary>
	public override void HandleNotification(INotification notification)
	{
		switch(notification.Name)
		{
			case NotificationType.NETWORK_RECEIVE_MESSAGE:
			{
				CSocketMsg msg = notification.Body as CSocketMsg;
				onNetworkProcess(msg);
				break;
			}
			case NotificationType.PROXY_IS_DONE:
			{
				Proxy proxy = notification.Body as Proxy;
				if(string.Compare(proxy.ProxyName, ServerListProxy.NAME) == 0)
				{
					onServerListProxyIsDone();
				}
				break;
			}
			case NotificationType.LOGIN_REGISTER_BUTTON:
			{
				onRegisterButtonTouched();
				break;
			}
			case NotificationType.LOGIN_SERVER_LIST_BUTTON:
			{
				onOpenServerListButtonTouched();
				break;
			}

			case NotificationType.LOGIN_LOGIN_BUTTON:
			{
				onLoginButtonTouched();
				break;
			}
		}
	}
	
	private void onServerListProxyIsDone()
	{
		ServerListProxy proxy = Facade.RetrieveProxy(ServerListProxy.NAME) as ServerListProxy;
	}
	
	/// <summary>
	/// Socket messages are routed by header command; only CMD_LOGIN is turned into a NET_LOGIN, and
	/// the rest are dropped.
	/// </summary>
	private void onNetworkProcess(CSocketMsg _msg)
	{
		short cmd = _msg.Header.Cmd;
		switch(cmd)
		{
			case CMD.CMD_LOGIN:
			{
				onNetwork_CMD_LOGIN(_msg.ToObject<NET_LOGIN>());
				break;
			}
			default:
			{
				break;
			}
		}
	}
	
	private void onNetwork_CMD_LOGIN(NET_LOGIN msg)
	{
		
	}
	
	public void onLoginButtonTouched()
	{
		m_LoginTryTimes = 3;
		// The account is URL-escaped, the password gets a fixed prefix and goes through
		// CryptoHelper.StrEncode, and the device's unique identifier is sent as phoneMark.
		string uri = string.Format("{0}/LoginServer/login!login?userId={1}&pwd={2}&phoneMark={3}",GlobalDefine.LoginHost,WWW.EscapeURL(Component.Account.value),CryptoHelper.StrEncode("654321#" + Component.Password.value),SystemInfo.deviceUniqueIdentifier);
		HttpNetwork.Request(uri, 5000, onLoginCallback);
	}
	private void onLoginCallback(WebRequest req , WebResponse resp , WebException ex)
	{
		// Example: the budget starts at 3; the first timeout leaves 2 and retries, the second
		// leaves 1 and retries, the third leaves 0 and stops, so at most three login requests go
		// out.
		if(ex.Status == WebExceptionStatus.Timeout)
		{
			m_LoginTryTimes--;
			if(m_LoginTryTimes > 0)
			{
				// The retry reuses the original request URI, so the same encoded parameters are
				// sent again.
				HttpNetwork.Request(req.RequestUri.ToString(),5000,onLoginCallback);
			}
		}
		else if(ex.Status == WebExceptionStatus.Success)
		{
			NET_LOGINWEB msg=HttpNetwork.ToObject<NET_LOGINWEB>(resp);
		}
	}
	public void onRegisterButtonTouched()
	{
		Debuger.Log("处理注册信息");
		m_LoginTryTimes = 5;
		string uri = string.Format("{0}/LoginServer/login!regist?phoneMark={1}",GlobalDefine.LoginHost, SystemInfo.deviceUniqueIdentifier);
		Debuger.Log("Url===>" + uri);
		HttpNetwork.Request(uri, 5000, onRegisterCallback);
	}
	private void onRegisterCallback(WebRequest req , WebResponse resp , WebException ex)
	{
	
		Debug.Log(ex.Status);

		// The same timeout retry as login, but from a budget of 5, allowing up to five register
		// requests.
		if(ex.Status == WebExceptionStatus.Timeout)
		{
			m_LoginTryTimes--;
			if(m_LoginTryTimes > 0)
			{
				HttpNetwork.Request(req.RequestUri.ToString(),5000,onRegisterCallback);
			}
		}
		else if(ex.Status == WebExceptionStatus.Success)
		{
			Debuger.Log("ex.Status");
			NET_REGISTID msg=HttpNetwork.ToObject<NET_REGISTID>(resp);
			// The returned credentials are written into the view on Unity's main thread rather
			// than inside the network callback.
			MonoContext.sharedMonoContext.RunOnMainThread (()=>{
				Component.SetAccount(msg.data.userId.ToString());
				Component.SetPassword(msg.data.pwd.ToString());

			},0);
		}
		else
		{
			// Any status other than timeout or success is logged as an error and not retried.
			Debuger.LogError(ex.Status,ex.Message);
		}
	}
	public void onOpenServerListButtonTouched()
	{
		// Each press builds a new SelectServer view from its prefab, registers a new
		// SelectServerMediator for it, then pushes the view.
		SelectServerView view = PrefabManager.SharedPrefabManager.Create<SelectServerView>("SelectServer");
		Facade.RegisterMediator(new SelectServerMediator(view));
		ViewManager.SharedViewManager.Push(view);
	}
}
