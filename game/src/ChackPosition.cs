/*
 * Watches the two registered characters and logs whether they stand in a fighting pose relative to
 * each other. Once GlobleManager.charactersList holds exactly two entries, Update schedules
 * IdenticalCheck after one second. That check broadcasts ResetUI when the name pair differs from
 * the last one seen, then enables per-frame position checks. Leaving the two-character state
 * cancels any pending check and rearms it, so the pair must stay complete for a full second before
 * checks resume. The static freeFightControl lets other code pause the checks.
 */
using UnityEngine;

public class ChackPosition : MonoBehaviour
{
    public static bool freeFightControl = true;
    /// <summary>
    /// Last pair of character names seen, compared regardless of order to decide whether the UI
    /// must reset.
    /// </summary>
    private string[] currentCharaters = new string[2];

    /// <summary>
    /// For each axis difference the lower bound is inclusive and the upper bound exclusive; the
    /// minimums are 0 unless set on the component.
    /// </summary>
    public float minLocationParameterX;
    public float minLocationParameterY;
    public float minLocationParameterZ;
    
    public float maxLocationParameterX = 1.7f;
    public float maxLocationParameterY = 1.0f;
    public float maxLocationParameterZ = 0.5f;

    /// <summary>
    /// The rotation window is exclusive at both ends and uses the raw difference of eulerAngles.y.
    /// E.g. 10 and 190 give 180 and pass, while 0 and 175 give exactly 175 and fail.
    /// </summary>
    public float minRotationParameter = 175f;
    public float maxRotationParameter = 190f;
    /// <summary>
    /// Latch so IdenticalCheck is scheduled once each time the pair becomes complete.
    /// </summary>
    private bool hadIdenticalCheck = true;
    //是否开始运行检查坐标逻辑；
    private bool startChackPosition = false;


    void Start()
    {
    }

    void Update()
    {
        //开始比对后才不停的去检查；
        if (GlobleManager.charactersList.Count == 2)
        {
            //初始化
            if (hadIdenticalCheck)
            {
                Invoke("IdenticalCheck", 1);
                hadIdenticalCheck = false;
            }

            //比对后才开始运作；
            if (freeFightControl && startChackPosition)
            {
                ChackingPositon();
            }
        }
        else
            //不满足时开始暂停；
        {
            //重进比对状态；
            startChackPosition = false;

            //控制刷新hadIdenticalCheck；
            CancelInvoke("IdenticalCheck");
            hadIdenticalCheck = true;
        }
    }
    
    private void IdenticalCheck()
    {
        string[] checkCharaters = new string[2];
        // Requires keys 0 and 1 in CharacterLoadFreeFight.charactersName; a missing key makes the
        // dictionary indexer throw.
        for (int i = 0; i < 2; i++)
        {
            //从CharacterLoadFreeFight类中读取需要加载的角色的name；
            checkCharaters[i] = CharacterLoadFreeFight.charactersName[i];
        }
        // A swapped order counts as the same pair, so only a change of who is present triggers
        // ResetUI. On the first run the stored names are null, so any real pair triggers it.
        if ((currentCharaters[0] == checkCharaters[0] && currentCharaters[1] == checkCharaters[1])
            || (currentCharaters[1] == checkCharaters[0] && currentCharaters[0] == checkCharaters[1]))
        {
           
        }
        else//队伍的顺序与上次不同，播放初始化效果
        {
            Messenger.Broadcast("ResetUI", MessengerMode.REQUIRE_LISTENER);
            currentCharaters[0] = checkCharaters[0];//角色的名字初始化
            currentCharaters[1] = checkCharaters[1];//角色的名字初始化
        }

        //完成初始化后才开始运行逻辑；
        startChackPosition = true;
    }

    /// <summary>
    /// The names in charactersName must also be keys of charactersList. The method takes the
    /// absolute per-axis difference of the two world positions and of their y rotations, and only
    /// logs the outcome without changing state.
    /// </summary>
    private void ChackingPositon()
    {
        //对X坐标做差检测
        float locationParameterX = Mathf.Abs(GlobleManager.charactersList[CharacterLoadFreeFight.charactersName[0]].transform.position.x
                                            - GlobleManager.charactersList[CharacterLoadFreeFight.charactersName[1]].transform.position.x);
        //对Y坐标做差检测
        float locationParameterY = Mathf.Abs(GlobleManager.charactersList[CharacterLoadFreeFight.charactersName[0]].transform.position.y
                                            - GlobleManager.charactersList[CharacterLoadFreeFight.charactersName[1]].transform.position.y);
        //对Z坐标做差检测
        float locationParameterZ = Mathf.Abs(GlobleManager.charactersList[CharacterLoadFreeFight.charactersName[0]].transform.position.z
                                            - GlobleManager.charactersList[CharacterLoadFreeFight.charactersName[1]].transform.position.z);
        //对旋转角度做差检测
        float rotationParameter = Mathf.Abs(GlobleManager.charactersList[CharacterLoadFreeFight.charactersName[0]].transform.eulerAngles.y
                                            - GlobleManager.charactersList[CharacterLoadFreeFight.charactersName[1]].transform.eulerAngles.y);
        
        //判断是否满足比对条件
        if (rotationParameter > minRotationParameter
            && rotationParameter < maxRotationParameter
            && locationParameterY >= minLocationParameterY
            && locationParameterY < maxLocationParameterY
            && locationParameterZ >= minLocationParameterZ
            && locationParameterZ < maxLocationParameterZ
            && locationParameterX >= minLocationParameterX
            && locationParameterX < maxLocationParameterX)
        {
            //满足
            Debug.Log("Fight Start");
        }
        else
        {
            //不满足
            Debug.Log("Fight Puase");
        } 
    }
}
