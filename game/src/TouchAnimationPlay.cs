/*
 * Turns a screen touch flag into animations: when TouchAnimationInfo.screenTouch is set, every
 * shown character gets one random animation through "PlayAnimation". The other touch flags are
 * then set and screenTouch is cleared, so one touch triggers one round.
 */
using UnityEngine;

public class TouchAnimationPlay : MonoBehaviour 
{
	void Start () 
	{
		
	}

	void Update () 
	{
        if (TouchAnimationInfo.screenTouch)
        {
            SpriteAnimation();
            TouchAnimationInfo.isAnimationRandomAnimation = true;
            TouchAnimationInfo.touchON = true;
            TouchAnimationInfo.screenTouch = false;
        }
	}

    void SpriteAnimation()
    {
        // Integer Random.Range excludes its upper bound, so the index is 1, 2 or 3, and all
        // characters share the same pick.
        int _randomNum = Random.Range(1, 4);

        foreach (Card.SpriteCardInfo characterProperty in GlobleManager.showCharactersList)
        {
            animationInfo _animationinfo;
            _animationinfo.spriteNO = characterProperty.id;
            _animationinfo.go = GlobleManager.charactersList[characterProperty.trackableStr];
            _animationinfo.animationName = AnimationCtrlTest.animationNameStr[_randomNum];

            print(_animationinfo.spriteNO + " " + _animationinfo.go + " " + _animationinfo.animationName);
            Messenger<animationInfo>.Broadcast("PlayAnimation", _animationinfo, MessengerMode.REQUIRE_LISTENER);
        }

        TouchAnimationInfo.animationType = -1;
    }
}
