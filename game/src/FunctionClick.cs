/*
 * A click stores this button's ID in NewID and SeclctID and sets Istounch. IDs "1", "2" and "4"
 * also raise IsACT, IsDEF or IsSAVE, and the other cases only log. Nothing here clears these
 * static flags, so they stay true until something resets them.
 */
using UnityEngine;
using System.Collections.Generic;
using Card;
using Fight;
public class FunctionClick : MonoBehaviour {

	public string ID;
	public static bool IsACT;
	public static bool IsDEF;
	public static bool IsTAB;
	public static bool IsITEM;
	public static bool IsFUNC;
	public static bool IsSAVE;
	public static string NewID;
	public static string SeclctID;
	public static int Hit;
	public static bool Istounch=false;
	public static bool IsOnTounch;
	private static Dictionary<string,int> fb;
	// Use this for initialization
	void Start () {

		}
	void OnClick() {

		NewID = ID;
		SeclctID = ID;
		Istounch = true;
		switch (ID) {
		case "1":
			Debug.Log ("act");
			// The integer Random.Range excludes the maximum, so Hit is 1 to 9.
			Hit = Random.Range(1,10);
			IsACT = true;
			break;
		case "2":
			Debug.Log("def");
			IsDEF=true;
			break;
		case "3":
			Debug.Log("funct");
			break;
		case "4":
			Debug.Log("save");
			IsSAVE=true;
			break;	
			case "5":
			Debug.Log("item");
			break;
		case "6":
			Debug.Log("tab");
			break;
		}	
	}
}
