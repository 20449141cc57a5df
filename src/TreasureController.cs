/*
 * Opens the treasure view after its assets load. The constructor registers the treasure network
 * singleton. Open starts three loads, a prefab batch and two effects, and each completion ticks a
 * CallbackDos counter that builds and opens the view on the third tick. Later GetViewObj calls
 * reuse the created view and only reopen it.
 */
using UnityEngine;
using System;

public class TreasureController : BaseViewController
{
	/// <summary>
	/// Runs its action once, after Callback has been called target times, then drops it so further
	/// calls do nothing. With a target of 3, the third call runs it.
	/// </summary>
	private class CallbackDos
	{
	    public int counter;
	    public Action dos;
	    private int target;
	    
		public CallbackDos(Action dos, int targetTimes)
	    {
	        this.dos = dos;
	        this.target = targetTimes;
	        this.counter = 0;
	    }
    
	    public void Callback()
	    {
	        counter++;
	        if (counter >= target && dos != null)
	        {
	            dos();
	            dos = null;
	        }
	    }
	}
	
	private UITreasureView _obj;
	
	
	public TreasureController(GameObject parent):base(parent)
	{
		NetWorkTreasure.DefaultCenter().NetWorkRegister();
	}

	public override GameObject GetViewObj()
	{
		
		if (_obj == null)
        {
            _viewObj = UITool.CreatGameObjectAssetBundle("TreasureView", Parent);
			_obj = _viewObj.GetComponent<UITreasureView>();
		}
		
		_obj.OpenView();

        return _viewObj;
	}

	public void Open()
	{
		LoadResources();
	}

    void fakeGetViewObj()
    {
        GetViewObj();
    }
	void LoadResources()
	{

        // The counter does not track which load finished; it only needs three completions, in any
        // order.
        CallbackDos gethandler = new CallbackDos(fakeGetViewObj, 3);
		string[] nameArray = new string[]{"TreasureView", "PublicItem", "TreasureReward"};

        UIPrefabManager.share.LoadPrefabsAtOnce(nameArray, (object sender, System.EventArgs e) =>
        {
            gethandler.Callback();
        });
       
        UIPrefabManager.share.LoadEffect("UI2_DB_02", (object sender, System.EventArgs e) =>
        {
            gethandler.Callback();
        });

        UIPrefabManager.share.LoadEffect("E_UI2_DB_01", (object sender, System.EventArgs e) =>
        {
            gethandler.Callback();
        });
	}
}
