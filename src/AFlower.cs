/*
 * Base for one step of the update sequence: OnFlow runs the subclass's DoFlow coroutine to its
 * end, then invokes OnComplete, which defaults to a no-op.
 */
using UnityEngine;
using System.Collections;

public abstract class AFlower : IFlow {
	
	protected FlowLogBean mFlowLog = new FlowLogBean ();
	
	public System.Action OnComplete;

	public AFlower()
	{
		OnComplete = defaultOnComplete;
	}

	public void SetFlowState( FlowLogBean flowLog )
	{
		mFlowLog = flowLog;
	}

	public virtual IEnumerator OnFlow()
	{
		yield return DoFlow () ;
		
		OnComplete();
	}

	public abstract IEnumerator DoFlow();

	private void defaultOnComplete() { }
}
