/*
 * While enabled, subscribes twenty-one parameterless methods to Messenger events of the same
 * names, and removes the same twenty-one on disable. Every handler body is empty except
 * IncreaseAllAttr, which only writes a log line, so a broadcast of these events changes no state.
 * LowerHitodds is defined but never subscribed, so it runs only if called directly. Start and
 * Update are empty.
 */
using UnityEngine;

public class LightArt : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Each AddListener here has a matching RemoveListener in OnDisable with the same name and
	/// method. Adding or renaming a handler means editing both lists, or a disabled object could
	/// stay subscribed.
	/// </summary>
	void OnEnable()
	{
		Messenger.AddListener("IncreaseArrt",IncreaseArrt);
		Messenger.AddListener("IncreaseHpMax",IncreaseHpMax);
		Messenger.AddListener("EveryHp",EveryHp);
		Messenger.AddListener("LowerHpMax",LowerHpMax);
		Messenger.AddListener("EveryLowHp",EveryLowHp);
		Messenger.AddListener("IncreaseMpMax",IncreaseMpMax);
		Messenger.AddListener("EveryMp",EveryMp);
		Messenger.AddListener("LowerMpMax",LowerMpMax);
		Messenger.AddListener("EveryLowMp",EveryLowMp);
		Messenger.AddListener("IncreaseDef",IncreaseDef);
		Messenger.AddListener("LowerDef",LowerDef);
		Messenger.AddListener("IncreaseAtk",IncreaseAtk);
		Messenger.AddListener("LowerAtk",LowerAtk);
		Messenger.AddListener("IncreaseSpeed",IncreaseSpeed);
		Messenger.AddListener("LowerSpeed",LowerSpeed);
		Messenger.AddListener("Atkhurt",Atkhurt);
		Messenger.AddListener("Defhurt",Defhurt);
		Messenger.AddListener("IncreaseHit",IncreaseHit);
		Messenger.AddListener("LowerHit",LowerHit);
		Messenger.AddListener("IncreaseHitodds",IncreaseHitodds);
		Messenger.AddListener("IncreaseAllAttr",IncreaseAllAttr);
		
		
	}
	/// <summary>
	/// The removals use exactly the same name-and-method pairs as OnEnable, in the same order.
	/// Event names such as "IncreaseArrt" must match their broadcasters character for character.
	/// </summary>
	void OnDisable()
	{
		Messenger.RemoveListener("IncreaseArrt",IncreaseArrt);
		Messenger.RemoveListener("IncreaseHpMax",IncreaseHpMax);
		Messenger.RemoveListener("EveryHp",EveryHp);
		Messenger.RemoveListener("LowerHpMax",LowerHpMax);
		Messenger.RemoveListener("EveryLowHp",EveryLowHp);
		Messenger.RemoveListener("IncreaseMpMax",IncreaseMpMax);
		Messenger.RemoveListener("EveryMp",EveryMp);
		Messenger.RemoveListener("LowerMpMax",LowerMpMax);
		Messenger.RemoveListener("EveryLowMp",EveryLowMp);
		Messenger.RemoveListener("IncreaseDef",IncreaseDef);
		Messenger.RemoveListener("LowerDef",LowerDef);
		Messenger.RemoveListener("IncreaseAtk",IncreaseAtk);
		Messenger.RemoveListener("LowerAtk",LowerAtk);
		Messenger.RemoveListener("IncreaseSpeed",IncreaseSpeed);
		Messenger.RemoveListener("LowerSpeed",LowerSpeed);
		Messenger.RemoveListener("Atkhurt",Atkhurt);
		Messenger.RemoveListener("Defhurt",Defhurt);
		Messenger.RemoveListener("IncreaseHit",IncreaseHit);
		Messenger.RemoveListener("LowerHit",LowerHit);
		Messenger.RemoveListener("IncreaseHitodds",IncreaseHitodds);
		Messenger.RemoveListener("IncreaseAllAttr",IncreaseAllAttr);
		
	}


	/// <summary>
	/// Each handler takes no arguments, which fits the non-generic Messenger.AddListener signature
	/// used above.
	/// </summary>
	public void IncreaseArrt()
	{
		
	}
	public void IncreaseHpMax()
	{
		
	}
	public void EveryHp()
	{
		
	}
	public void LowerHpMax()
	{
		
	}
	public void EveryLowHp()
	{
		
	}
	public void IncreaseMpMax()
	{
		
	}
	public void EveryMp()
	{
		
	}
	public void LowerMpMax()
	{
		
	}
	public void EveryLowMp()
	{
		
	}
	public void IncreaseDef()
	{
		
	}
	public void LowerDef()
	{
		
	}
	public void IncreaseAtk()
	{
		
	}
	public void LowerAtk()
	{
		
	}
	public void IncreaseSpeed()
	{
		
	}
	public void LowerSpeed()
	{
		
	}
	public void Atkhurt()
	{
		
	}
	public void Defhurt()
	{
		
	}
	public void IncreaseHit()
	{
	}
	public void LowerHit()
	{
	}
	public void IncreaseHitodds()
	{
	}
	public void LowerHitodds()
	{
	}
	/// <summary>
	/// This is the only handler with a body, and it just logs a fixed string.
	/// </summary>
	public void IncreaseAllAttr()
	{
		Debug.Log("jpjpjpj");
	}
}
