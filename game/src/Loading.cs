/*
 * Runs once on Start, handing the stored scene name to Application.LoadLevel.
 */
using UnityEngine;

//加载进度条场景：载入MainMenuUI.loadName指定的场景
public class Loading : MonoBehaviour {
	void Start(){
		Application.LoadLevel(MainMenuUI.loadName);
	}
}
