/*
 * When this object's renderer becomes enabled, finds the sprite card whose trackableStr is FM_
 * plus the parent marker id, such as FM_7 for marker 7. It then plays a particle effect under
 * parentTransform, once per enable; disabling the renderer resets this.
 */
using UnityEngine;

public class SelectCardLoadSprite : MonoBehaviour {
	
	private string trackableStr;
	private Card.SpriteCardInfo _tempSprite;
	private bool _loadedModel = false;
	public Transform parentTransform;
	
	void Start () {
		
	}
	
	void Update () {
		if(renderer.enabled){
			if(!_loadedModel){
				trackableStr = transform.parent.GetComponent<MarkerBehaviour>().mMarkerID.ToString();
				trackableStr = "FM_" + trackableStr;
				_tempSprite = GetAllCardDate.cardDateBase.spriteCard.Find(P => P.trackableStr == trackableStr);
				print(_tempSprite.name + "  " + _tempSprite.trackableStr + "  " + _tempSprite.id);
				
				GameObject _tempFx;
				_tempFx = (GameObject)Instantiate(Resources.Load("Particles/Seer_Effect_Illusion"));
				_tempFx.transform.parent = parentTransform.transform;
				_tempFx.transform.localPosition = new Vector3( 0f , 0f , 0f );
				_tempFx.transform.localRotation = Quaternion.Euler( new Vector3( 0f, 0f, 0f ) );
				// Only active sprite cards are broadcast with AddSelectCard. Other cards instead
				// show warnInfo[10] on the ARCardGroupCtrl of the CardGroupUI object.
				if(_tempSprite.active == 1){
					SendInfo _tempSpriteInfo = new SendInfo();
					_tempSpriteInfo.cardstyle = CardStyle.sprite;
					_tempSpriteInfo.sendString = _tempSprite.id;
					Messenger<SendInfo>.Broadcast("AddSelectCard", _tempSpriteInfo, MessengerMode.REQUIRE_LISTENER);
				}
				else{
					 GameObject.Find("CardGroupUI").GetComponent<ARCardGroupCtrl>().warnInfo[10].SetActive(true);
					 Invoke("showneedactive",2f);
				}
				
				_loadedModel = true;
			}
		}
		else{
			_loadedModel = false;
		}
	}
	
	/// <summary>
	/// Invoked two seconds after an inactive card is scanned, to hide warnInfo[10] again.
	/// </summary>
	void showneedactive(){
		 GameObject.Find("CardGroupUI").GetComponent<ARCardGroupCtrl>().warnInfo[10].SetActive(false);
	}
}
