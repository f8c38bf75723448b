/*
 * When this object's renderer becomes enabled, registers the skill card that matches the parent
 * marker, once. It finds the card by trackableStr in GetAllCardDate.cardDateBase, plays a particle
 * effect under parentTransform and broadcasts AddSelectCard with the skill type and id. Disabling
 * the renderer clears _loadedModel, so the next enable repeats all of this.
 */
using UnityEngine;

public class SelectCardLoadSkill : MonoBehaviour {
	
	private string trackableStr;
	private Card.SkillCardInfo _tempSkill;
	private bool _loadedModel = false;
	public Transform parentTransform;
	
	private SqlManager _sqlconl = new SqlManager();
	
	void Start () {
		
	}
	
	void Update () {
		if(renderer.enabled){
			if(!_loadedModel){
				// Marker id 7 gives FM_7 as the trackableStr to look up.
				trackableStr = transform.parent.GetComponent<MarkerBehaviour>().mMarkerID.ToString();
				trackableStr = "FM_" + trackableStr;
				_tempSkill = GetAllCardDate.cardDateBase.skillCard.Find(P => P.trackableStr == trackableStr);
				print(_tempSkill.name + "  " + _tempSkill.trackableStr + "  " + _tempSkill.id);
				
				GameObject _tempFx;
				_tempFx = (GameObject)Instantiate(Resources.Load("Particles/Seer_Effect_Illusion"));
				_tempFx.transform.parent = parentTransform.transform;
				_tempFx.transform.localPosition = new Vector3( 0f , 0f , 0f );
				_tempFx.transform.localRotation = Quaternion.Euler( new Vector3( 0f, 0f, 0f ) );
				
				SendInfo _tempSkillInfo = new SendInfo();
				_tempSkillInfo.cardstyle = CardStyle.skill;
				_tempSkillInfo.sendString = _tempSkill.id;
				Messenger<SendInfo>.Broadcast("AddSelectCard", _tempSkillInfo, MessengerMode.REQUIRE_LISTENER); 
				_loadedModel = true;
				
				// The first scan of an unowned skill marks it as owned, both in memory and in
				// SkillTable.
				if(_tempSkill.has == 0){
					GetAllCardDate.cardDateBase.skillCard[GetAllCardDate.cardDateBase.skillCard.IndexOf(_tempSkill)].has = 1;
					_sqlconl.SetItemValue<int>("SkillTable","Has",1,"NO",_tempSkill.id);
				}
			}
		}
		else{
			_loadedModel = false;
		}
	}
}
