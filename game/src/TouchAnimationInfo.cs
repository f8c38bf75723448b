/*
 * Picks one random animation name when a touch begins above the bottom 12% of the screen, or when
 * the A key is pressed, and publishes the pick through static fields that other scripts read. A
 * pick clears touchON and isAnimationRandomAnimation, so no further input is read until other code
 * sets them again. animationType must also be back at -1 before a new pick can happen.
 */
using UnityEngine;

public class TouchAnimationInfo : MonoBehaviour
{
    public static bool screenTouch;

    public string[] animationName;

    public static bool isAnimationRandomAnimation = true;

    public static int animationType = -1;

    public static bool touchON = true;

    public static string actionAnimation;

    void Start()
    {

    }

	void Update ()
    {
        if(touchON)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                if (Input.GetTouch(i).phase == TouchPhase.Began)
                {
                    // Screen y starts at the bottom: on a 1000-pixel-high screen only touches
                    // above y = 120 count.
                    if (Input.GetTouch(i).position.y > Screen.height * 0.12f && isAnimationRandomAnimation)
                    {
                        screenTouch = true;
                        if (animationType == -1)
                        {
                            animationType = Random.Range(0, animationName.Length);
                            actionAnimation = animationName[animationType];
                            isAnimationRandomAnimation = false;
                            touchON = false;
                        }
                    }
                }
            }
        }

        //按a键切换一种随机动画
        if (touchON)
        {
            if (Input.GetKeyDown(KeyCode.A))
            {
                if (isAnimationRandomAnimation)
                {
                    screenTouch = true;
                    if (animationType == -1)
                    {
                        animationType = Random.Range(0, animationName.Length);
                        isAnimationRandomAnimation = false;
                        touchON = false;
                    }
                }
            }
        }
	}
}
