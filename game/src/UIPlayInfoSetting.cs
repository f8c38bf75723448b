using UnityEngine;

public class UIPlayInfoSetting : MonoBehaviour {
	public UISprite portriat;
	public UILabel name;
	public UILabel inputName;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void SetPortriat(string name){
		Debug.Log (name);
		portriat.spriteName = name;
	}

	void SetName()
	{
		name.text = inputName.text;
	}
}
