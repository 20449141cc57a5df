/*
 * Links a property on a data object to a property on a UI component and keeps the two in step.
 * Bind looks up both properties by name through LoosePropertyReference. Start, Update, LateUpdate
 * or FixedUpdate then copies values in the direction set, depending on the update mode. In Trigger
 * mode only bool properties are used, and a true value is passed along once and then cleared.
 */
using UnityEngine;

public class UIDataBinding : MonoBehaviour
{
	
	public enum Direction
	{
		SourceUpdatesTarget,
		TargetUpdatesSource,
		BiDirectional
	}
	
	public enum UpdateCondition
	{
		OnStart,
		OnUpdate,
		OnLateUpdate,
		OnFixedUpdate,
		Trigger,
	}
	
	

	
	public string sourceDataName;
	public Component targetComponent;
	public string targetPropertyName;
	
	public Direction direction;
	public UpdateCondition update = UpdateCondition.OnUpdate;
	
	LoosePropertyReference source;
	LoosePropertyReference target;
	
	public void Bind(object data)
	{
		// Both references must cache before either is stored. If one fails, an earlier binding
		// stays in place.
		LoosePropertyReference sourceRef = new LoosePropertyReference(data, sourceDataName);
		LoosePropertyReference targetRef = new LoosePropertyReference(targetComponent, targetPropertyName);
		if(sourceRef.Cache() && targetRef.Cache())
        {
			source = sourceRef;
			target = targetRef;
		}
	}           
	             
	public void Break()
	{
		source = target = null;
	}
	
	void Start ()
	{
		UpdateTarget();
		
		// In OnStart mode the single copy above is the only one, so the component disables itself.
		if(update == UpdateCondition.OnStart)
			enabled = false;
	}
	
	void Update () 
	{
		if(update == UpdateCondition.OnUpdate)
			UpdateTarget();
		else if(update == UpdateCondition.Trigger)
			UpdateTrigger();
	}
	
	void LateUpdate()
	{
		if(update == UpdateCondition.OnLateUpdate)
			UpdateTarget();
	}
	
	void FixedUpdate()
	{
		if(update == UpdateCondition.OnFixedUpdate)
			UpdateTarget();
	}
	
	/// <summary>
	/// When inspector values change, cached lookups are reset.
	/// </summary>
	void OnValidate()
	{
		if(source != null)
			source.Reset();
		
		if(target != null)
			target.Reset();
	}
	
	/// <summary>
	/// The value last synced in BiDirectional mode. It is used to tell which side changed since the
	/// last pass.
	/// </summary>
	object mLastValue = null;
	
	public void UpdateTarget()
	{
		// Nothing runs until Bind has stored two valid references.
		if(source == null || target == null || !source.isValid || !target.isValid)
			return;
		
		if(direction == Direction.SourceUpdatesTarget)
			target.Set(source.Get());
		else if(direction == Direction.TargetUpdatesSource)
			source.Set(target.Get());
		else if(source.GetPropertyType() == target.GetPropertyType())
		{
			object v = source.Get();
			// With mLastValue 3, a source of 4 sets the target to 4. If the source is still 3 and
			// the target is 5, 5 goes back to the source.
			if(mLastValue == null || mLastValue.Equals(v) == false)
			{
				mLastValue = v;
				target.Set(v);
			}
			else 
			{
				v = target.Get();
				if(mLastValue.Equals(v) == false)
				{
					mLastValue = v;
					source.Set(v);
				}
			}
		}
	}
	
	/// <summary>
	/// Trigger mode needs valid references whose properties are both bool.
	/// </summary>
	bool canUseTrigger {
		get {
			return source != null && target != null
				&& source.isValid && target.isValid
				&& source.GetPropertyType().Equals(typeof(bool))
				&& target.GetPropertyType().Equals(typeof(bool));
		}
	}
	
	void UpdateTrigger()
	{
		if(canUseTrigger)
		{
			if(direction == Direction.SourceUpdatesTarget)
			{
				if(needTrigger(source))
					trigger(source, target);
			}
			else if(direction == Direction.TargetUpdatesSource)
			{
				if(needTrigger(target))
					trigger(target, source);
			}
			else if(needTrigger(source))
				trigger(source, target);
			else if(needTrigger(target))
				trigger(target, source);
		}
	}
	
	bool needTrigger(LoosePropertyReference pref)
	{
		object data = pref.Get();
		return data != null && (bool)data == true;
	}
	
	void trigger(LoosePropertyReference from, LoosePropertyReference to)
	{
		// Copies true to the other side, then sets the sender back to false so the event fires
		// once per raise.
		if((bool)from.Get())
		{
			to.Set(from.Get());
			from.Set(false);
		}
	}
}
