/*
 * A click with ID "0" increments index1, and any other ID increments index2. index1 starts at 1
 * and index2 at 2. The click then stores ClickID and sets IsDestory. The counters are never reset
 * here.
 */
using UnityEngine;
using Card;
using Fight;
public class TabClick : MonoBehaviour {
	public string ID;
	public static string ClickID;
	public static bool IsDestory;
	public static int index1=1;
	public static int index2=2;
	void OnClick() {
		Debug.Log ("IDlalal:" + ID);
		if (ID == "0") {
				index1++;
			Debug.Log("duoshaoindex1"+index1);
		} else {
				index2++;
		}
		ClickID = ID;
		IsDestory = true;

	}

}
