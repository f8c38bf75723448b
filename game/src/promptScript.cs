/*
 * Shows the prompt UI while QCARManagerImpl.porScenetargetNum is zero or less, and hides it once a
 * target is counted.
 */
using UnityEngine;

public class promptScript : MonoBehaviour 
{
    public GameObject promptUI;

	void Start () 
	{

	}

	void Update ()
    {
        if (QCARManagerImpl.porScenetargetNum > 0)
        {
            promptUI.SetActive(false);
        }
        else
        {
            promptUI.SetActive(true);
        }
	}
}
