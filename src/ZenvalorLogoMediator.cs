/*
 * First logo screen. On registration it hands MonoContext a main-thread callback that unregisters
 * itself, creates the CylemexLogo view with its mediator and pushes that view. Removal destroys
 * its own GameObject and pops the view stack.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class ZenvalorLogoMediator : Mediator
{
	public new const string NAME = "ZenvalorLogoMediator";

	public ZenvalorLogoMediator() : base(NAME)
	{

	}

	public ZenvalorLogoMediator(object _view) : base(NAME, _view)
	{

	}

	public ZenvalorLogoView Component
	{
		get{ return ViewComponent as ZenvalorLogoView;}
	}

	public override IList<string> ListNotificationInterests()
	{
		return new List<string>();
	}

	public override void OnRegister()
	{
		base.OnRegister ();

		MonoContext.sharedMonoContext.RunOnMainThread (() => 
		                                               {
			// Removing runs OnRemove first, so its Pop happens before the Push below and does not
			// pop the new view.
			Facade.RemoveMediator(NAME);
			CylemexLogoView view = PrefabManager.SharedPrefabManager.Create<CylemexLogoView>("CylemexLogo");
			Facade.RegisterMediator (new CylemexLogoMediator (view));
			ViewManager.SharedViewManager.Push(view);        
		}, 3000);
	}

	public override void OnRemove()
	{
		base.OnRemove ();
		GameObject.Destroy(Component.gameObject);
		ViewManager.SharedViewManager.Pop();
	}
}
