/*
 * Applies the player's stored sound setting as the volume of every AudioSource and UIButtonSound
 * that the scene search returns when Start runs.
 */
using UnityEngine;

public class AudioOnOff : MonoBehaviour
{

    private SqlManager _sqlconl=new SqlManager();

    public UIButtonSound[] unActiveBtn;
    public void Start()
    {
       AudioSource[] audioSources= FindSceneObjectsOfType(typeof(AudioSource)) as AudioSource[];

       foreach (var g in audioSources)
       {
           g.volume = GlobleManager.playerinfo.soundonoff;
       }
       UIButtonSound[] buttonSounds = FindSceneObjectsOfType(typeof(UIButtonSound)) as UIButtonSound[];
       foreach (var g in buttonSounds)
       {
           g.volume = GlobleManager.playerinfo.soundonoff;
       }
       // Buttons assigned in the Inspector get the same volume, including any that the scene
       // search did not return.
       foreach (var g in unActiveBtn)
       {
           g.volume = GlobleManager.playerinfo.soundonoff;
       }
    }
}
