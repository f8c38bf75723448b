/*
 * Tracks both fighters' HP, starting from the first two sprite cards. Each Damage message
 * subtracts DAM from the defender, or sets its HP to 0 and broadcasts Death when HP is at or below
 * DAM. ChangeUI is broadcast either way.
 */
using UnityEngine;

public class FreeFightDamage : MonoBehaviour {
	public static float DAM;
	public static float[] currentHP = new float[2];
	void Start () {
		currentHP [0] = FreeFight.GetCharacterData.spriteCard [0].hp;
		currentHP [1] = FreeFight.GetCharacterData.spriteCard [1].hp;
	}
   	void Update () {
	}

    void OnEnable()
    {
        Messenger.AddListener("Damage", Damage);
    }

    void OnDisable()
    {
        Messenger.RemoveListener("Damage", Damage);
    }

	void Damage () {
		if (currentHP [FightAnimation.defense] <= DAM) {
			currentHP [FightAnimation.defense] = 0;
            Messenger.Broadcast("Death",MessengerMode.REQUIRE_LISTENER);
		} else {
			currentHP [FightAnimation.defense] -= DAM;
		}
		;
		Messenger.Broadcast("ChangeUI",MessengerMode.REQUIRE_LISTENER);
	}

}
