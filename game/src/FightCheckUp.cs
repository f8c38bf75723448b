/*
 * Decides whether the two registered characters are positioned to fight and handles a pair that
 * breaks up. The pair counts when GlobleManager.charactersList has exactly two entries, the round
 * has ended and no death is flagged. It then waits three seconds and runs IdenticalCheck to record
 * the pair keys, flagging a UI reload when the pair changed. From then on it compares positions
 * and rotation every frame, setting the static Gofighting and hiding the title and prompt when
 * they fit. With any other count it resets the check state. If a pair was recorded earlier, it
 * also shows an interrupt notice and loads the Loading scene after ten seconds. fightRoundEnd is
 * shared with CharacterLoadFreeFight and ButtonHitStrength.
 */
using UnityEngine;

public class FightCheckUp : MonoBehaviour
{
    public GameObject title;
    public GameObject prompt;

    //提示UI的控制
    public UISprite interruptShow;
    /// <summary>
    /// Scratch copies of both characters' coordinates and y rotation, filled in Checking.
    /// </summary>
    private float[] _locationParameterX;
    private float[] _locationParameterY;
    private float[] _locationParameterZ;
    private float[] _rotationParameter;

    /// <summary>
    /// Gofighting tells other scripts the positions match; discrepancyObject holds the pair from
    /// the latest Checking.
    /// </summary>
    public static GameObject[] discrepancyObject;
    public static bool Gofighting;
    public static bool fightRoundEnd;

    public float minLocationParameterX ;
    public float minLocationParameterY;
    public float minLocationParameterZ;

    public float maxLocationParameterX = 1.7f;
    public float maxLocationParameterY = 1.0f;
    public float maxLocationParameterZ = 0.5f;

    public float minRotationParameter = 175f;
    public float maxRotationParameter = 190f;

    private float _discrepancyX;
    private float _discrepancyY;
    private float _discrepancyZ;
    private float _discrepancyRotation;

    /// <summary>
    /// _isCheck stops IdenticalCheck being scheduled every frame, _startCheck enables Checking once
    /// it has run, and _checkTheKey lets IdenticalCheck act once per assembled pair.
    /// </summary>
    private bool _startCheck;    
    private bool _isCheck;//Identical是FALSE的时候显示角色位置检查主体；
    private bool _checkTheKey;


    //角色是否崩溃的判定；
    
    private float SumTime;
    //存放当前已经加载的角色；
    public static string[] toLoadKey, loadedKey;
    void Start()
    {
        SumTime = 0;
        _isCheck = false;
        _startCheck = false;
        _checkTheKey = true;
        toLoadKey = new string[2];//角色的名字加载完成的数组
        loadedKey = new string[2];//崩溃后默认加载上次角色的数组
        _locationParameterX = new float[2];//角色的X坐标
        _locationParameterY = new float[2];//角色的Y坐标
        _locationParameterZ = new float[2];//角色的Z坐标
        _rotationParameter = new float[2];//角色的旋转度数

        // Starts with the round ended so the first complete pair is checked right away.
        fightRoundEnd = true;
        Gofighting = false;
    }

    void Update()
    {
        //比对正在出现的卡片个数；
        if (GlobleManager.charactersList.Count == 2)
        {
            //正常精灵响应
            if (fightRoundEnd && !FightRound.deathFlag)
            {
                //启动检查确保随机的角色名称让UI进行重置；
                if (!_isCheck)
                {
                    Debug.Log("find1");
                    // Three-second delay; a character leaving before then cancels it in the other
                    // branch.
                    Invoke("IdenticalCheck", 3);
                    _isCheck = true;
                }
                //在启动检查后再进行坐标比对；
                if (_startCheck)
                {
                    Checking();
                }
            }
            //如果敌我双方继续存活（战斗胜利）那么进行提示“队伍不完整，请返回FREEFIGHT重新启动”；
            interruptShow.gameObject.SetActive(false);
            SumTime = 0;
        }
        else
        {
            // The notice and timeout apply only after a pair has been recorded. E.g. a character
            // missing for 10.1 seconds changes the scene, while one back after 9 seconds resets
            // SumTime.
            if(loadedKey[0] != null && loadedKey[1] != null)
            {
                interruptShow.gameObject.SetActive(true);
                //计时器开始；
                SumTime += Time.deltaTime;
                if(SumTime > 10)
                {
                    MainMenuUI.loadName = "MainMenu";
                    Application.LoadLevel("Loading");
                }
            }

            //比较函数归零；
            CancelInvoke("IdenticalCheck");
            _checkTheKey = true;
            _isCheck = false;//初始化比较函数；
            _startCheck = false;//停止比对；
            // Reset to values outside the default windows, e.g. X 5 is above 1.7 and rotation 0 is
            // not above 175.
            _discrepancyX = 5;//X坐标位移差
            _discrepancyY = 5;//Y坐标位移差
            _discrepancyZ = 5;//Z坐标位移差
            _discrepancyRotation = 0;//角度差
            Gofighting = false;
            title.SetActive(true);
            prompt.SetActive(true);
        }
    }
    
    /// <summary>
    /// Relies on exactly two entries, which Update's Count check guarantees. Index order follows
    /// enumeration of charactersList.Keys, so slots 0 and 1 are not tied to a side.
    /// </summary>
    private void Checking()
    {
        //临时保存char位置信息；
        discrepancyObject = new GameObject[2];
        int temp = 0;
        //把需要的物体放进一个临时数组里；
        foreach (string key in GlobleManager.charactersList.Keys)
        {
            discrepancyObject[temp] = GlobleManager.charactersList[key];
            temp++;
        }

        //把所有从加载层拿到的数据放到一个TEMP数组里；
        for (int i = 0; i < 2; i++)
        {
            //角色的SCALE应自动会位置和大小产生变化；
            _locationParameterX[i] = discrepancyObject[i].transform.position.x;
            _locationParameterY[i] = discrepancyObject[i].transform.position.y;
            _locationParameterZ[i] = discrepancyObject[i].transform.position.z;
            _rotationParameter[i] = discrepancyObject[i].transform.eulerAngles.y;
        }
        //对角色的位置进行差值；
        _discrepancyX = Mathf.Abs(_locationParameterX[1] - _locationParameterX[0]);
        _discrepancyY = Mathf.Abs(_locationParameterY[1] - _locationParameterY[0]);
        _discrepancyZ = Mathf.Abs(_locationParameterZ[1] - _locationParameterZ[0]);
        // Uses the same windows as ChackPosition: rotation exclusive at both ends, each axis
        // inclusive lower and exclusive upper. E.g. with defaults an X difference of 1.2 fits and
        // 1.7 does not.
        _discrepancyRotation = Mathf.Abs(_rotationParameter[1] - _rotationParameter[0]);
        
        //满足条件则进入战斗页面
        if (  
             _discrepancyRotation > minRotationParameter
             && _discrepancyRotation < maxRotationParameter
              && _discrepancyY >= minLocationParameterY
              && _discrepancyY < maxLocationParameterY
              && _discrepancyZ >= minLocationParameterZ
              && _discrepancyZ < maxLocationParameterZ
              && _discrepancyX >= minLocationParameterX
              && _discrepancyX < maxLocationParameterX)
        {
            Gofighting = true;
            title.SetActive(false);
            prompt.SetActive(false);
        }
        else//不满足条件
        {
            Gofighting = false;
            title.SetActive(true);
            prompt.SetActive(true);
        }
    }


    private void CheckBegin()
    {
        //开始检测；
        _startCheck = true;
    }

    //遍历上次角色和现在角色；
    private void IdenticalCheck()
    {
        // Guard so a later invocation for the same pair does nothing.
        if (_checkTheKey == true)
        {
            int j = 0;
            //存储角色的KEY值；

            foreach (string key in GlobleManager.charactersList.Keys)
            {
                print(GlobleManager.charactersList[key] + "00000000000000000000000");
                // Keys are stored in charactersList enumeration order.
                toLoadKey[j] = key;
                j++;
            }

            //检测崩溃后才对UI进行升级；

            if (loadedKey == null)
            {
                for (int k = 0; k < 2; k++)
                {
                    FightResourcesLoad.reloadedUI = true;
                    loadedKey[k] = toLoadKey[k];
                }
            }
            else if (loadedKey[0] == toLoadKey[0] && loadedKey[1] == toLoadKey[1])
            {
                // The same keys in either order keep the recorded pair and leave reloadedUI
                // unchanged.
                print("与原来一样");
            }
            else if (loadedKey[0] == toLoadKey[1] && loadedKey[1] == toLoadKey[0])
            {
                print("与原来相反");
            }
            else
            {
                // A new pair sets reloadedUI and becomes the recorded pair. This includes the
                // first pair, since loadedKey entries start null.
                print("与原来不一样");
                for (int k = 0; k < 2; k++)
                {
                    FightResourcesLoad.reloadedUI = true;
                    loadedKey[k] = toLoadKey[k];
                }
            }
            // Enables per-frame Checking; _checkTheKey is rearmed only when the pair breaks up.
            CheckBegin();
            _checkTheKey = false;
        }
    }
}
