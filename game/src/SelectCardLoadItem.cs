/*
 * When this object's renderer becomes enabled, registers the item card that matches the parent
 * marker, once. It finds the card by trackableStr in GetAllCardDate.cardDateBase, plays a particle
 * effect under parentTransform and broadcasts AddSelectCard with the item type and id. Disabling
 * the renderer clears _loadedModel, so the next enable repeats all of this.
 */
using UnityEngine;

public class SelectCardLoadItem : MonoBehaviour {
	
	private string trackableStr;
	private Card.ItemCardInfo _tempItem;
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
				_tempItem = GetAllCardDate.cardDateBase.itemCard.Find(P => P.trackableStr == trackableStr);
				print(_tempItem.name + "  " + _tempItem.trackableStr + "  " + _tempItem.id);
				
				GameObject _tempFx;
				_tempFx = (GameObject)Instantiate(Resources.Load("Particles/Seer_Effect_Illusion"));
				_tempFx.transform.parent = parentTransform.transform;
				_tempFx.transform.localPosition = new Vector3( 0f , 0f , 0f );
				_tempFx.transform.localRotation = Quaternion.Euler( new Vector3( 0f, 0f, 0f ) );
				
				SendInfo _tempItemInfo = new SendInfo();
				_tempItemInfo.cardstyle = CardStyle.item;
				_tempItemInfo.sendString = _tempItem.id;
				Messenger<SendInfo>.Broadcast("AddSelectCard", _tempItemInfo, MessengerMode.REQUIRE_LISTENER); 
				_loadedModel = true;
				
				// The first scan of an unowned item marks it as owned, both in memory and in
				// ItemsTable.
				if(_tempItem.has == 0){
					GetAllCardDate.cardDateBase.itemCard[GetAllCardDate.cardDateBase.itemCard.IndexOf(_tempItem)].has = 1;
					_sqlconl.SetItemValue<int>("ItemsTable","Has",1,"NO",_tempItem.id);
				}
			}
		}
		else{
			_loadedModel = false;
		}
	}
}
