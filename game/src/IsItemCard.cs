/*
 * Handles item cards: when a tracked marker id lies between 295 and 304 inclusive, it shows
 * ARExperienceCtrl.ItemCardWarn for one second. The first time an item is seen, it also marks the
 * item as owned in memory and in ItemsTable through SqlManager. showWarn limits this to once per
 * tracking session.
 */
using UnityEngine;

public class IsItemCard : MonoBehaviour 
{
    private string trackableStr;

    private Card.ItemCardInfo _tempItem;

    private  bool showWarn = true;

    SqlManager _sqlconl = new SqlManager();

	void Start () 
    {
	
	}

	void Update () 
    {
        if (renderer.enabled)
        {
            // E.g. marker 300 passes and 305 does not; showWarn blocks repeats until tracking is
            // lost.
            if (transform.parent.GetComponent<MarkerBehaviour>().mMarkerID >= 295 && transform.parent.GetComponent<MarkerBehaviour>().mMarkerID <= 304 && showWarn)
            {
                print("道具卡");
                ARExperienceCtrl.ItemCardWarn.SetActive(true);
                Invoke("WarnItemCard", 1);
                showWarn = false;
                trackableStr = transform.parent.GetComponent<MarkerBehaviour>().mMarkerID.ToString();
                trackableStr = "FM_" + trackableStr;
                _tempItem = GetAllCardDate.cardDateBase.itemCard.Find(P => P.trackableStr == trackableStr);

                if (_tempItem.has == 0)
                {
                    // Writes through the list index so the stored entry itself is updated.
                    GetAllCardDate.cardDateBase.itemCard[GetAllCardDate.cardDateBase.itemCard.IndexOf(_tempItem)].has = 1;
                    _sqlconl.SetItemValue<int>("ItemsTable", "Has", 1, "NO", _tempItem.id);
                }
            }
        }
        else
        {
            showWarn = true;
        }
	}

    void WarnItemCard()
    {
        ARExperienceCtrl.ItemCardWarn.SetActive(false);
    }
}
