/*
 * When the checkbox is ticked or cleared, packs the style, string, new state and this game object
 * into a SendInfo, sending it to eventReceiver's method, OnSelect by default.
 */
using UnityEngine;

//勾选或取消勾选时把functionName连同SendInfo发给eventReceiver
public class UICheckboxControlledObjectSendMes : MonoBehaviour {
	public GameObject target;
	public GameObject eventReceiver;
	public string functionName = "OnSelect";
	public CardStyle sendMesStyle;
	public string sendMesString;

	void OnActivate(bool isActive){
		SendInfo info = new SendInfo();
		info.cardstyle = sendMesStyle;
		info.sendString = sendMesString;
		info.isActive = isActive;
		info.selectOne = gameObject;
		eventReceiver.SendMessage(functionName, info);
	}
}
