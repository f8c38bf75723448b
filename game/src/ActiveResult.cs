/*
 * Shows one of several activation result panels when the matching Messenger message arrives, such
 * as "waitforReturn" from ActiveCharacter's timeout. Listeners are added in OnEnable and removed
 * in OnDisable, so messages reach these panels only while this component is enabled. Showoff hides
 * every panel at once.
 */
using UnityEngine;

public class ActiveResult : MonoBehaviour 
{
    // 成功提示
    public GameObject successActive;

    public GameObject successStrengthen;

    // 断开链接的提示
    public GameObject ServerDisconnect;
    
    // 二维码错误提示
    public GameObject QRcodeWrong;

    // 二维码被使用
    public GameObject QRcodeUsed;

    // 等待返回
    public GameObject waitForReturn;
    
    void OnEnable()
    {
        // The message names are matched as exact strings against the broadcasting side, so
        // "SccuessActived" must stay spelled as it is.
        Messenger.AddListener("waitforReturn", waitforReturn);

        Messenger.AddListener("Strengthen", Strengthen);

        Messenger.AddListener("SccuessActived", SccuessActived);

        Messenger.AddListener("QRError", QRError);

        Messenger.AddListener("Disconnection", Disconnection);

        Messenger.AddListener("HadUsed", HadUsed);

    }


    void OnDisable()
    {
        Messenger.RemoveListener("waitforReturn", waitforReturn);

        Messenger.RemoveListener("Strengthen", Strengthen);

        Messenger.RemoveListener("SccuessActived", SccuessActived);

        Messenger.RemoveListener("QRError", QRError);

        Messenger.RemoveListener("Disconnection", Disconnection);

        Messenger.RemoveListener("HadUsed", HadUsed);

    }


    void Strengthen()
    {
        successStrengthen.SetActive (true);
    }
    void SccuessActived()
    {
        successActive.SetActive (true);
    }

    void QRError()
    {
        QRcodeWrong.SetActive(true);
    }
    void Disconnection()
    {
        ServerDisconnect.SetActive(true);
    }

    void HadUsed()
    {
        QRcodeUsed.SetActive(true);
    }

    void waitforReturn()
    {
        waitForReturn.SetActive(true);
    }


    void Showoff()
    {
        // Stops any Invoke still pending on this component before the panels are hidden.
        CancelInvoke();

        successStrengthen.SetActive(false);
        successActive.SetActive(false);
        QRcodeWrong.SetActive(false);
        ServerDisconnect.SetActive(false);
        QRcodeUsed.SetActive(false);
        waitForReturn.SetActive(false);
    }
}
