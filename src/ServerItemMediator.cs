/*
 * Per-server mediator registered under NAME plus "_" plus the SID, so several can coexist. Removal
 * destroys its view's GameObject.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class ServerItemMediator : Mediator
{
	public new const string NAME = "ServerItemMediator";
	public ServerItemMediator(ServerItemView _view, int SID) : base(NAME + "_" + SID, _view)
	{
	}
	public ServerItemView Component
	{
		get{ return ViewComponent as ServerItemView;}
	}
	public override void OnRemove()
	{
		base.OnRemove ();
		GameObject.Destroy(Component.gameObject);
	}
}
