/*
 * Shows two splash pictures for two seconds each and loads the game data during the first. It then
 * loads ten background textures into GlobleManager.PicList and opens LogoGuide if FirstGame is 1,
 * otherwise MainMenu, asynchronously. loadSence restarts itself once: at num 0 it shows and hides
 * pic[0], and at num 1 it leaves pic[1] showing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class test1 : MonoBehaviour {
	
	public GameObject[] pic;
	private Fight.AreaSpriteMgr _tempAreaInfo;
	
	private int num;
	
	AsyncOperation async;
	private SqlManager _sqlconl = new SqlManager();
	
	
	void Start(){
		StartCoroutine(loadSence());
	}
	
	IEnumerator loadSence(){
		pic[num].SetActive(true);
		
		yield return new WaitForSeconds(2f);
		
		
		if(num != 1){
			pic[num].SetActive(false);
		}
		
		
		num ++;
		
		
		if(num >1){
			for(int i = 0; i < 10; i ++){
				GlobleManager.PicList[i] = (Resources.Load("BackGround/" + (i+1).ToString() + "N") as Texture2D);
			}
			if(GlobleManager.playerinfo.FirstGame == 1){
				async = Application.LoadLevelAsync("LogoGuide");
			}
			else{
				async = Application.LoadLevelAsync("MainMenu");
			}
			yield return async;
			}
		else{
			if(num == 1){
				// StartCoroutine runs InsGetSqlDate up to its yield straight away, so all database
				// reads finish before the second picture appears.
				StartCoroutine(InsGetSqlDate());
			}
			StartCoroutine(loadSence());
		}
	}
	
	
	
	IEnumerator InsGetSqlDate(){
		_sqlconl.OpenSql(_sqlconl.DataBaseName);
		_sqlconl.GetPlayerInfo();
		_tempAreaInfo = new Fight.AreaSpriteMgr(_sqlconl);
		new Fight.CardGroupMgr(_sqlconl);
		new GetAllCardDate(_sqlconl);
		_sqlconl.CloseSql();
		
		yield return null;
	}
	
}
