/*
 * Fixed payload holding the tag name the window handlers search for; the parameterless constructor
 * leaves it null.
 */
using UnityEngine;

public class Delegate_WindownTag {
		public readonly string WindownTagName;//要打开窗口的名字
		public Delegate_WindownTag(){}
		public Delegate_WindownTag(string WindownTagName){
				this.WindownTagName = WindownTagName;
		}
}
