/*
 * Deactivates this object and its whole child hierarchy when CloseGuide is called.
 */
using UnityEngine;

public class UICloseGuide : MonoBehaviour {

	void CloseGuide(){
		gameObject.SetActiveRecursively(false);
	}
}
