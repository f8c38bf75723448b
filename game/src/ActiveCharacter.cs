/*
 * Runs code activation: a code read by the scanner or typed by hand is sent to the server through
 * HandleMessage.sendCheckCode, and a WaitForServer component on the ActiveUI object is enabled to
 * show a waiting text. Scanner callbacks only put the decoded text into QRcodeshow and raise
 * sendQRCodeMsg, and Update does the actual send on its next frame. Update also times the wait: if
 * WaitForServer is still enabled 20 seconds after a send, it broadcasts "waitforReturn" and ends
 * the wait. The static code field keeps the last sent code for other screens.
 */
using UnityEngine;

public class ActiveCharacter : MonoBehaviour 
{
    public UILabel inputQRcode;

    public UILabel QRcodeshow;

    /// <summary>
    /// Raised by onScannerMessage and cleared by Update, so the send runs from Update and not from
    /// the scanner callback.
    /// </summary>
    public static bool sendQRCodeMsg;

    // 手动输入面板
    public GameObject inputMode;

    //存储激活码的全局变量
    public static string code;

    /// <summary>
    /// Time.time at the moment a code was sent; Update measures the 20-second limit from it.
    /// </summary>
    public static float _startTime;

    /// <summary>
    /// True while a sent code is waiting for a reply; the timeout branch clears it.
    /// </summary>
    public static bool _showDelay;

    public static string dataStr = null;

    // Use this for initialization
    void Start () 
    {
        // Frees unused assets and forces a garbage collection when this screen starts.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        dataStr = string.Empty;
        QRcodeshow.text = string.Empty;
        sendQRCodeMsg = false;
        
        // 初始化
        EasyCodeScanner.Initialize();
        
        // 注册事件 当扫描到 条形码 二维码时触发
        EasyCodeScanner.OnScannerMessage += onScannerMessage;
        
        // 注册 当 条形码 二维码扫描 界面 关闭时触发
        EasyCodeScanner.OnScannerEvent += onScannerEvent;
        
        // 注册一个 委托 来处理扫描到的条形码或是 二维码后的 方法
        EasyCodeScanner.OnDecoderMessage += onDecoderMessage;
    }
    
    /// <summary>
    /// 当传入 2个事件分发器 后销毁 释放对象
    /// </summary>
    void OnDestroy()
    {
        EasyCodeScanner.OnScannerMessage -= onScannerMessage;
        EasyCodeScanner.OnScannerEvent -= onScannerEvent;
        EasyCodeScanner.OnDecoderMessage -= onDecoderMessage;
    }
    
    /// <summary>
    /// 这里是在循环中判断 使用 NGUI的Label 中的输入内容 
    /// </summary>

	public void Update () 
	{
        // Both conditions must hold, so text left in the label without the flag does not trigger a
        // resend.
        if (QRcodeshow.text != string.Empty && sendQRCodeMsg)
        {
            SendQRcode();
            sendQRCodeMsg = false;
        }

        // 等待返回服务器计数
        if (GameObject.Find("ActiveUI").GetComponent<WaitForServer>().enabled && _showDelay)
        {
            // Example: a code sent at Time.time 100 fires the timeout on the first frame at or
            // after 120, unless WaitForServer was disabled first.
            if (Time.time - _startTime >= 20)
            {
                // ActiveResult listens for this message and shows its wait-for-return panel.
                Messenger.Broadcast("waitforReturn", MessengerMode.REQUIRE_LISTENER);
                GameObject.Find("ActiveUI").GetComponent<WaitForServer>().enabled = false;
                _showDelay = false;
            }
        }
	}

    /// <summary>
    /// 开始扫描
    /// </summary>
    void StartScan()
    {
        // Opens the scanner view with a hint telling the user to press the manual activation
        // button if scanning fails.
        EasyCodeScanner.launchScanner(true, "如对角不准而无法扫描，请点击[手动激活]按钮，使用手动输入QRcode的模式", -1, false);
    }
    
    /// <summary>
    /// 通过主动输入激活码
    /// </summary>
    void InputedQRcode()
    {
        Debug.Log("0000000000");
        // Takes the typed code; unlike SendQRcode, this path does not clear its input label.
        ActiveCharacter.code = inputQRcode.text;
        HandleMessage.sendCheckCode(ActiveCharacter.code);
        _showDelay = true;
        _startTime = Time.time;

        WaitForServer.showText = "激活码验证中.";
        GameObject.Find("ActiveUI").GetComponent<WaitForServer>().enabled = true;
    }
    /// <summary>
    /// 发送扫描的激活码
    /// </summary>
    void SendQRcode()
    {
        ActiveCharacter.code = QRcodeshow.text;
        HandleMessage.sendCheckCode(ActiveCharacter.code);

        Debug.Log("send code");
        // Clearing the label, together with Update resetting sendQRCodeMsg, keeps one scan from
        // being sent twice.
        QRcodeshow.text = string.Empty;
        _showDelay = true;
        _startTime = Time.time;

        WaitForServer.showText = "激活码验证中.";
        GameObject.Find("ActiveUI").GetComponent<WaitForServer>().enabled = true;
    }
    
    
    
    
    // 二维码信息 或 条形吗的数据 都是通过 onScannerMessage 来传递
    void onScannerMessage(string data)
    {
        Debug.Log("EasyCodeScannerExample - onScannerMessage data=:" + data);
        
        dataStr = data;
        QRcodeshow.text = data;
        sendQRCodeMsg = true;
    }
    

    void onScannerEvent(string eventStr)
    {
        Debug.Log("EasyCodeScannerExample - onScannerEvent:" + eventStr);
        
        // "EVENT_CLOSED" returns to the main menu and "EVENT_HAND" opens the manual input panel;
        // any other event is only logged.
        if (eventStr == "EVENT_CLOSED")
        {
            BackToMainMenu();
        }
        else if(eventStr == "EVENT_HAND")
        {
            InputMode();
        }
        
    }

    void onDecoderMessage(string data)
    {
        Debug.Log("EasyCodeScannerExample - onDecoderMessage data:" + data);
        dataStr = data;
        // Decoder results take the same path as scanner results, ending in a send on the next
        // Update.
        onScannerMessage(data);
    }


    
    void InputMode()
    {
        //进入输入模式
        inputMode.SetActive(true);
    }
    
    void BackToMainMenu()
    {
        // The scene that loads is whatever MainMenuUI.loadSence holds; loadName is set first.
        MainMenuUI.loadName = "MainMenu";
        Application.LoadLevel(MainMenuUI.loadSence);
    }
}
