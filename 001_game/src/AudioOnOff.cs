using UnityEngine;

public class AudioOnOff : MonoBehaviour
{

    private SqlManager _sqlconl=new SqlManager();

    public UIButtonSound[] unActiveBtn;
    public void Start()
    {
       AudioSource[] go= FindSceneObjectsOfType(typeof(AudioSource)) as AudioSource[];

       foreach (var g in go)
       {
           g.volume = GlobleManager.playerinfo.soundonoff;
       }
       UIButtonSound[] go1 = FindSceneObjectsOfType(typeof(UIButtonSound)) as UIButtonSound[];
       foreach (var g in go1)
       {
           g.volume = GlobleManager.playerinfo.soundonoff;
       }
       foreach (var g in unActiveBtn)
       {
           g.volume = GlobleManager.playerinfo.soundonoff;
       }
    }
}
