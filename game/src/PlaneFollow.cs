using UnityEngine;

public class PlaneFollow : MonoBehaviour {
	public Transform followTarget;

	public PlaneFollow(){
	}

	// Update is called once per frame
	private void Update () {
  
		transform.localPosition = new Vector3 (followTarget.localPosition.x, 0, followTarget.localPosition.z);

 
		 
	}
}
