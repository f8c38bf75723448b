using UnityEngine;

namespace Fight {
	class LoadFight : MonoBehaviour {

		public static FightControl fight;
	// Use this for initialization
	public void Start () {
		fight = new FightControl();
	}
}
}
