/*
 * Wraps a tag name in a payload and raises the event synchronously to its subscribers, passing
 * itself as sender; with no subscribers the call does nothing.
 */
using UnityEngine;

public class Delegate_windownSender{
		public delegate void WindownDelegate(object sender , Delegate_WindownTag tag);
		public event WindownDelegate WindownAnimation_Event;

		protected virtual void SendMessage(Delegate_WindownTag tag)
		{
				if (WindownAnimation_Event !=null)
						WindownAnimation_Event(this,tag);
		}

		public void Windowndelegate(string WindownTagName){
				Delegate_WindownTag tag = new Delegate_WindownTag (WindownTagName);
				SendMessage (tag);
		
		}
}
