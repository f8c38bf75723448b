/*
 * Pulses the object's uniform scale between 0.7 and 1.0 each frame, as PingPong on time swings
 * from 0 to 0.3 and back.
 */
using UnityEngine;

public class ArrowScaleAnimation : MonoBehaviour
{
    private float _arrowScale;
    // Use this for initialization
  void Start () {



	}
	
	// Update is called once per frame
	void Update () {

        _arrowScale = Mathf.PingPong(Time.time, 0.3f) + 0.7f;
        transform.localScale = new Vector3(_arrowScale, _arrowScale, _arrowScale);
	}
}
