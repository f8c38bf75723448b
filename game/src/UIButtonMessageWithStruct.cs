/*
 * On click, packs cardstyle, sendString and this game object into a SendInfo, then passes it to
 * target's named method.
 */
using UnityEngine;

//点击时把functionName连同SendInfo发给target
public class UIButtonMessageWithStruct : MonoBehaviour {
	public GameObject target;
	public string functionName;
	public CardStyle cardstyle;
	public string sendString;

	void OnClick(){
		SendInfo info = new SendInfo();
		info.cardstyle = cardstyle;
		info.sendString = sendString;
		info.selectOne = gameObject;
		if(enabled) target.SendMessage(functionName, info);
	}
}
