/*
 * Runs the second logo screen. On registration it hands MonoContext a main-thread callback that
 * unregisters this mediator. For LoginType 0 the callback then registers ServerListProxy and swaps
 * in the normal login view with its mediator. For any other LoginType the logo is removed and
 * nothing replaces it.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class CylemexLogoMediator : Mediator
{
	public new const string NAME = "CylemexLogoMediator";

	public CylemexLogoMediator(CylemexLogoView _view) : base(NAME, _view)
	{
		
	}

	public CylemexLogoView Component
	{
		get{ return ViewComponent as CylemexLogoView;}
	}

	public override void OnRegister()
	{
		base.OnRegister ();
		MonoContext.sharedMonoContext.RunOnMainThread (() => 
		                                            {
			// Removing runs OnRemove, which destroys the logo object before the next view appears.
			Facade.RemoveMediator(NAME);
			if(GlobalDefine.LoginType == 0) //正常的注册登录
			{
				Facade.RegisterProxy(new ServerListProxy());
				LoginNormalView view = PrefabManager.SharedPrefabManager.Create<LoginNormalView>("LoginNormal");
				ViewManager.SharedViewManager.Change(view);
				Facade.RegisterMediator(new LoginNormalMediator(view));
			}
		}, 3000);
	}

	public override void OnRemove()
	{
		base.OnRemove ();
		GameObject.Destroy(Component.gameObject);
	}
}
