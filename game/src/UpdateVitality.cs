/*
 * Keeps one persistent object that regenerates stamina at one point per five minutes, capped at
 * 50, saving Vitality and a minute-precision Time under PlayerInfo. Start applies the offline
 * gain, and Update measures elapsed time from strTime.
 */
using UnityEngine;
using System.Collections;
using System;

public class UpdateVitality : MonoBehaviour {

    float _startTime;
    string strTime;
    int minites;

    SqlManager _sqlconl = new SqlManager();

    int perSec = 300;

    // Use this for initialization
    void Start() {
        DontDestroyOnLoad(this);
        GameObject[] Vitality = GameObject.FindGameObjectsWithTag("Vitality");
        // Duplicates are removed by destroying the last object returned with the tag.
        if(Vitality.Length > 1){
            Destroy(Vitality[Vitality.Length - 1]);
        }
        // Offline gain is GetDif()/5 with integer division, added before the cap.
        int temp = _sqlconl.GetItemValue<int>("PlayerInfo", "Vitality") + _sqlconl.GetDif()/5;
        if(temp > 0){
            //last Time > "" 防止第一次运行的时候Time还未改变
            if(_sqlconl.GetItemValue<string>("PlayerInfo", "Time") != string.Empty){
                _sqlconl.SetItemValue<int>("PlayerInfo", "Vitality", temp <= 50 ? temp : 50);
                GlobleManager.playerinfo.vitality = temp <= 50 ? temp : 50;
            }
            _sqlconl.SetItemValue<string>("PlayerInfo", "Time", DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
        }
        strTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
        _startTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
        TimeSpan timeDif = DateTime.Now - Convert.ToDateTime(strTime);
        // 5 whole minutes (days included) or more; for example, 7 minutes adds 7/5 = 1 point.
        minites = (int)timeDif.TotalMinutes;
        if (minites >= 5) {
            StartCoroutine(ChangeSqlDate());
        }
    }

    IEnumerator ChangeSqlDate() {
        // The baseline moves on by the whole intervals counted, so leftover minutes carry into the
        // next interval.
        strTime = Convert.ToDateTime(strTime).AddMinutes(minites / 5 * 5).ToString("yyyy-MM-dd HH:mm");
        int updatenum = _sqlconl.GetItemValue<int>("PlayerInfo", "Vitality") + minites/5;
        GlobleManager.playerinfo.vitality =  updatenum <= 50 ? updatenum : 50;

        _sqlconl.SetItemValue<int>("PlayerInfo", "Vitality", updatenum <= 50 ? updatenum : 50);//update vitality num
        _sqlconl.SetItemValue<string>("PlayerInfo", "Time", strTime);//update last time

        yield return null;
    }
}
