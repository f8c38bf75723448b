using UnityEngine;

public class Error_View : MonoBehaviour {

	// Use this for initialization
	public UISprite Error_icon1;
	public UISprite Error_icon2;
	public UISprite Error_icon3;
	public UISprite Error_icon4;
	void Start () {
		Error_icon1.gameObject.SetActive(false);
		Error_icon2.gameObject.SetActive(false);
		Error_icon3.gameObject.SetActive(false);
		Error_icon4.gameObject.SetActive(false);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
