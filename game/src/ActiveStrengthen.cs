/*
 * Offers the choice between activating and strengthening: "UnActived" shows the activation panel
 * and "Actived" shows the strengthening panel. Send submits the stored ActiveCharacter.code
 * through HandleMessage.sendActionCode and then hides both panels.
 */
using UnityEngine;

public class ActiveStrengthen : MonoBehaviour 
{
    public GameObject ActiveSelcet;

    public GameObject StrengthenSelcet;

    void OnEnable()
    {
        Messenger.AddListener("Actived", Actived);
        Messenger.AddListener("UnActived", UnActived);
    }

    void OnDisable()
    {
        Messenger.RemoveListener("Actived", Actived);
        Messenger.RemoveListener("UnActived", UnActived);
    }

    /// <summary>
    /// 按钮调用
    /// </summary>
    void Send()
    {
        HandleMessage.sendActionCode (ActiveCharacter.code);
        CloseUI ();
    }

    void Actived()
    {
        StrengthenSelcet.SetActive(true);
    }

    void UnActived()
    {
        ActiveSelcet.SetActive(true);
    }

    void CloseUI()
    {
        ActiveSelcet.SetActive(false);
        StrengthenSelcet.SetActive(false);
    }
}
