/*
 * On click, sends sendInt to target's named method, only while enabled.
 */
using UnityEngine;

//点击时把functionName连同sendInt发给target
public class UIButtonMessageWithInt : MonoBehaviour {
	public GameObject target;
	public string functionName;
	public int sendInt;
	public GameObject checkBox;

	void OnClick(){
		if(enabled) target.SendMessage(functionName, sendInt);
	}
}
