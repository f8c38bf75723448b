/*
 * A click stores this ID in the static ClickID and sets IsDestory. These statics are separate from
 * ItemCardClick's, so the two do not overwrite each other.
 */
using UnityEngine;
using Card;
using Fight;
public class SkillCardClick : MonoBehaviour {
	public string ID;
	public static string ClickID;
	public static bool IsDestory;
	// Use this for initialization
	void Start () {
	
	}
	void OnClick() {
		ClickID = ID;
		IsDestory = true;
		Debug.Log ("shao le");
		
	}
}
