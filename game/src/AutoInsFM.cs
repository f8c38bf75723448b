/*
 * Creates two copies of the FmIns marker object with marker IDs 6 and 7, gives each a
 * DefaultTrackableEventHandler and a TurnOffBehaviour, and places one copy of the AR camera.
 */
using UnityEngine;

public class AutoInsFm :MonoBehaviour {
    public GameObject ARcamera;
    public GameObject FmIns;
	// Use this for initialization
	void Start () {
        GameObject _gameObject=(GameObject)Instantiate(FmIns);
        _gameObject.GetComponentInChildren<MarkerBehaviour>().mMarkerID = 6;
        _gameObject.AddComponent<DefaultTrackableEventHandler>();
        GameObject _gameObject1 = (GameObject)Instantiate(FmIns);
        _gameObject1.GetComponentInChildren<MarkerBehaviour>().mMarkerID = 7;
        _gameObject1.AddComponent<DefaultTrackableEventHandler>();
        Instantiate(ARcamera);
        _gameObject.AddComponent<TurnOffBehaviour>();
        _gameObject1.AddComponent<TurnOffBehaviour>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
