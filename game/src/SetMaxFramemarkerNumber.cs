/*
 * Per-scene component: on Start it copies its marker limit into GetMaxFramemarkerNumber, and while
 * enabled a "SetUpdateState" message sets the shared updateflag.
 */
using UnityEngine;

public class SetMaxFramemarkerNumber : MonoBehaviour {

	/// <summary>
	/// Defaults to 0, which replaces the static default of 1 unless set in the inspector.
	/// </summary>
	public int currentSceneMaxFramemarkerNumber = 0;

	void Start () {
		GetMaxFramemarkerNumber.maxFramemarkerNumber=currentSceneMaxFramemarkerNumber;
	}

	//注册事件
	void OnEnable()
	{
		Messenger<bool>.AddListener("SetUpdateState",SetUpdateState);
	}
	//注销事件
	void OnDisable()
	{
		Messenger<bool>.RemoveListener("SetUpdateState",SetUpdateState);
	}
	void SetUpdateState(bool state){
		GetMaxFramemarkerNumber.updateflag=state;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
