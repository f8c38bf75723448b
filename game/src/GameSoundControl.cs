/*
 * Plays a sound on request: while enabled it handles the "SoundOpening" message, and pressing
 * Space sends that message with SoundStr.bg.
 */
using UnityEngine;

public class GameSoundControl : MonoBehaviour {
	public AudioSource[] gameSound;
	//注册事件
	void OnEnable()
	{
		Messenger<SoundStr>.AddListener("SoundOpening",SoundOpening);
	}

	//注销事件
	void OnDisable()
	{
		Messenger<SoundStr>.RemoveListener("SoundOpening",SoundOpening);
	}

	//实现注册方法的功能
	void SoundOpening(SoundStr sound)
	{
		// The enum value is the index into gameSound, so the array order must follow SoundStr.
		gameSound[(int)sound].Play();
	}

	void Update(){
		//当用户按下space键的时候触发事件
		if( Input.GetKeyDown(KeyCode.Space) )
		{
			Messenger<SoundStr>.Broadcast("SoundOpening",SoundStr.bg,MessengerMode.REQUIRE_LISTENER);
		}

	}

}
