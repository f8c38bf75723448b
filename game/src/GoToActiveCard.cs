/*
 * ActiveCard loads the ActiveCard scene asynchronously and does not wait for it to finish.
 */
using UnityEngine;

public class GoToActiveCard : MonoBehaviour {

	void ActiveCard()
	{
		Application.LoadLevelAsync("ActiveCard");
	}
}
