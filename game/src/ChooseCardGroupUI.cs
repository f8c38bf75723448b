using UnityEngine;

public class ChooseCardGroupUI : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    private void ARmode()
    {

    }

    private void Fight()
    {

    }
}
