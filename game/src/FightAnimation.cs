/*
 * Plays paired attack and defend clips on the two characters when an Animation0 or Animation1
 * message arrives, then broadcasts Damage. After a Death message it plays win and death clips and
 * broadcasts GameOver. The message handlers only raise flags, and Update does the work.
 * animationLimit makes each pair start once and lets one sequence run at a time. The static attack
 * and defense indices choose which charactersName entry acts, defaulting to 0 attacking and 1
 * defending.
 */
using UnityEngine;

public class FightAnimation : MonoBehaviour
{
    public static int attack;
    public static int defense = 1;
    
    /// <summary>
    /// Two pending-request slots. The name hides the inherited animation property within this
    /// class, so clips are reached through GlobleManager.charactersList.
    /// </summary>
    private bool[] animation = new bool[2];
    private bool animationLimit;
    private bool animationDeath;

    void Start()
    {
        
    }

    void Update()
    {
        if (animation[1])
        {
            // The shared animationLimit makes the later blocks skip Play while this pair runs;
            // slot 1 is handled before slot 0 within a frame.
            if (!animationLimit)
            {
                GlobleManager.charactersList[CharacterLoadFreeFight.charactersName[attack]].animation.Play("ATK");
                GlobleManager.charactersList[CharacterLoadFreeFight.charactersName[defense]].animation.Play("DEF");
               

                animationLimit = true;
            }
            //动画播放完成 分发讯号 掉血的计算
            if (!GlobleManager.charactersList[CharacterLoadFreeFight.charactersName[attack]].animation.IsPlaying("ATK")
                && GlobleManager.charactersList[CharacterLoadFreeFight.charactersName[defense]].animation.IsPlaying("DEF"))
            {
                // DAM is zeroed before Damage is broadcast, then the slot and limit are cleared so
                // the next request can start.
                FreeFightDamage.DAM = 0;
                Messenger.Broadcast("Damage", MessengerMode.REQUIRE_LISTENER);
                animation[1] = false;
                animationLimit = false;

            }
        }

        if (animation[0])
        {
            if (!animationLimit)
            {
                GlobleManager.charactersList[CharacterLoadFreeFight.charactersName[attack]].animation.Play("ATK");
                GlobleManager.charactersList[CharacterLoadFreeFight.charactersName[defense]].animation.Play("DEF");
               
                animationLimit = true;
            }

            if (!GlobleManager.charactersList[CharacterLoadFreeFight.charactersName[attack]].animation.IsPlaying("ATK")
                && GlobleManager.charactersList[CharacterLoadFreeFight.charactersName[defense]].animation.IsPlaying("DEF"))
            {
                FreeFightDamage.DAM = 0;
                Messenger.Broadcast("Damage", MessengerMode.REQUIRE_LISTENER);
                animation[0] = false;
                animationLimit = false;
            }
        }


        //分发讯号  结束
        //分发讯号 结束 掉血的计算
        if (animationDeath && !animationLimit)
        {
            // Death waits until no attack pair holds animationLimit and then sets it, so this
            // block does not repeat while the limit stays set; animationDeath is never cleared
            // here.
            GlobleManager.charactersList[CharacterLoadFreeFight.charactersName[attack]].animation.Play("WIN");
            GlobleManager.charactersList[CharacterLoadFreeFight.charactersName[defense]].animation.Play("DEATH");
            Messenger.Broadcast("GameOver", MessengerMode.REQUIRE_LISTENER);
            animationLimit = true;
        }

    }

    //死亡响应事件
    void OnEnable()
    {
        // Subscribing here and removing in OnDisable keeps the handlers from firing while the
        // component is disabled.
        Messenger.AddListener("Animation1", Animation1);
        Messenger.AddListener("Animation0", Animation0);
        Messenger.AddListener("Death", Death);
    }

    void OnDisable()
    {
        Messenger.RemoveListener("Animation1", Animation1);
        Messenger.RemoveListener("Animation0", Animation0);
        Messenger.RemoveListener("Death", Death);
    }



    void Death()
    {
        animationDeath = true;
    }

    void Animation1()
    {
        animation[1] = true;
    }

    void Animation0()
    {
        animation[0] = true;
    }
}
