/*
 * On click, calls target's named method with sendString, only while enabled.
 */
using UnityEngine;

//点击时把functionName连同sendString发给target
public class UIButtonMessageWithString : MonoBehaviour {
	public GameObject target;
	public string functionName;
	public string sendString;

	void OnClick(){
		if(enabled) target.SendMessage(functionName, sendString);
	}
}
