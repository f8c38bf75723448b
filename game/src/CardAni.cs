/*
 * Deactivates Card_panel whenever this object receives an OnClick message.
 */
using UnityEngine;

public class CardAni : MonoBehaviour {
	public GameObject Card_panel;
	public GameObject Close_button;
	public GameObject Close_button1;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnClick(){
		Card_panel.SetActive(false);
	}
		
}
