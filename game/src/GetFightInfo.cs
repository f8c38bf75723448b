using UnityEngine;

public class GetFightInfo : MonoBehaviour {

	private float hitStrength;//接受button1的参数
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		hitStrength = Mathf.PingPong(Time.time ,5f);
	}

	void HitButtonDown(){//点击攻击力button1事件处理
		if (hitStrength <3f) {
			Messenger.Broadcast ("Animation0",MessengerMode.REQUIRE_LISTENER);
		} else if (hitStrength >=3f){
				Messenger.Broadcast ("Animation1",MessengerMode.REQUIRE_LISTENER);
			};

	}
}
