/*
 * Shows the sound-on or sound-off button to match GlobleManager.gameSoundMode; each
 * GameSoundSetting call flips the flag and swaps which button is active.
 */
using UnityEngine;

public class UIGameSoundSetting : MonoBehaviour {

    public GameObject soundOnButton;
    public GameObject soundOffButton;
	// Use this for initialization
    void Start()
    {
        // Start only activates the matching button; the other keeps whatever active state it had
        // in the scene.
        if (GlobleManager.gameSoundMode)
        {
            soundOnButton.SetActiveRecursively(true);
        }
        else
        {
            soundOffButton.SetActiveRecursively(true);
        }
    }

    void GameSoundSetting()
    {
        if (GlobleManager.gameSoundMode)
        {
            GlobleManager.gameSoundMode = false;
            soundOffButton.SetActiveRecursively(true);
            soundOnButton.SetActiveRecursively(false);
        }
        else
        {
            GlobleManager.gameSoundMode = true;
            soundOffButton.SetActiveRecursively(false);
            soundOnButton.SetActiveRecursively(true);
        }
    }
}
