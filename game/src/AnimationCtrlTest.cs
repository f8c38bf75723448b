/*
 * Plays character animation clips in response to messenger events, building each clip name from an
 * action name, "@", and the last underscore-separated part of a sprite number. A single request
 * plays one clip. A two-part request plays the first clip, stores the second request in a field
 * and schedules it to start 0.2 seconds before the first clip ends. When ResponseFlag is set,
 * Update waits for that second clip to stop, then broadcasts Idle and, two seconds later,
 * RunNextRound.
 */
using UnityEngine;

public struct animationInfo
{
    public GameObject go;
    public string animationName;
    public string spriteNO;

    public animationInfo(GameObject gos,string animationNames,string spriteNOs)
    {
        this.go = gos;
        this.animationName = animationNames;
        this.spriteNO = spriteNOs;
    }
}

public class AnimationCtrlTest : MonoBehaviour
{
    /// <summary>
    /// Action names that callers pick by index; CharacterLoadFreeFight uses index 0 for its idle
    /// loop.
    /// </summary>
    public static string[] animationNameStr = new string[]
    {
        "idle",
        "normal_attack",
        "heavy_attack",
        "skill_attack",
        "hit_hurt"
    };
    public bool ResponseFlag;
    private bool checkUpdate;
    private string playingAnimationStr;
    private animationInfo info;

    void OnEnable()
    {
        Messenger<animationInfo>.AddListener("PlayAnimation", PlayAnimation);
        Messenger<animationInfo,animationInfo>.AddListener("PlayAnimationTwo", PlayAnimationTwo);
    }

    void OnDisable()
    {
        Messenger<animationInfo>.RemoveListener("PlayAnimation", PlayAnimation);
        Messenger<animationInfo,animationInfo>.RemoveListener("PlayAnimationTwo", PlayAnimationTwo);
    }

    /// <summary>
    /// The clip name is animationName plus "@" plus the text after the last underscore, e.g.
    /// spriteNO "card_07" with "idle" plays "idle@07". Without an underscore it only prints a
    /// message and plays nothing.
    /// </summary>
    void PlayAnimation(animationInfo info1)
    {
        if (info1.spriteNO.Contains("_"))
        {
            string []nameList= info1.spriteNO.Split('_');
            info1.go.animation.Play(info1.animationName + "@" + nameList[nameList.Length - 1]);
        }
        else
        {
            print("命名不对");
        }
    }

    void PlayAnimationTwo(animationInfo info1,animationInfo info2)
    {
        if (info1.spriteNO.Contains("_"))
        {
            string[] nameList = info1.spriteNO.Split('_');
            info1.go.animation.Play(info1.animationName + "@" + nameList[nameList.Length - 1]);
             
            // Only one pending second request is kept, so a new two-part request before the delay
            // fires replaces it.
            info=info2;
            // The delay is the first clip's length minus 0.2, e.g. a 1.5 s clip starts the second
            // one after 1.3 s. The clip state must exist for its length to be read.
            Invoke("PlaySecondAnimation", info1.go.animation[info1.animationName + "@" + nameList[nameList.Length - 1]].length-0.2f);
        }
        else
        {
            print("命名不对");
        }
    }

    void PlaySecondAnimation()
    {
        if (info.spriteNO.Contains("_"))
        {
            string[] nameList = info.spriteNO.Split('_');
            // Stored so Update can poll whether this exact clip is still playing.
            playingAnimationStr=info.animationName + "@" + nameList[nameList.Length - 1];
            info.go.animation.Play(playingAnimationStr);
            if (ResponseFlag)
            {
                checkUpdate = true;   
            }
        }
        else
        {
            print("命名不对");
        }
    }

    void Update()
    {
        // checkUpdate is set only by PlaySecondAnimation when ResponseFlag is true, and it is
        // cleared here so Idle and RunNextRound fire once per second clip.
        if (checkUpdate&&!(info.go.animation.IsPlaying(playingAnimationStr)))
        {
            Messenger.Broadcast("Idle", MessengerMode.REQUIRE_LISTENER);
            Invoke("delayTime",2);
            checkUpdate = false;
        }
    }
    //等待动画结束
    private void delayTime()
    {
        Messenger.Broadcast("RunNextRound", MessengerMode.REQUIRE_LISTENER);
    }
}
