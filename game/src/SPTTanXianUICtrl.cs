/*
 * Sets up a scene's UI: on start it loads the current area's background from Resources once, and
 * its private handlers set the next scene name and then load a shared loading scene.
 */
using UnityEngine;
using Fight;

public class SPTTanXianUICtrl : MonoBehaviour {
    public UITexture bgpic;
	public bool updateVitalityFlag = false;//更新玩家体力标志

	public int vitalityValue = 4;
	// Use this for initialization
	void Start () {
        if (GlobleManager.LoadPicFlag)
        {
            if (bgpic != null)
                bgpic.mainTexture = Resources.Load("BackGround/" + GlobleManager.globeAreaName) as Texture;
            // Resetting the flag makes later starts keep the current texture until the flag is set
            // again.
            GlobleManager.LoadPicFlag = false;
        }
	}
	
	// Update is called once per frame
	void Update () {


	}

	//载入无AR模式
	private void LoadUnARMode(){
		CardGroupCtrl.showNullCardGroup = false;
		MainMenuUI.loadName = "CardGroup";
		Application.LoadLevel (MainMenuUI.loadSence);
	}
	//载入AR模式
	private void LoadARMode(){
		MainMenuUI.loadName = "ARCardGroup";
		Application.LoadLevel (MainMenuUI.loadSence);
	}
    private void BackToMainMenu()
    {
        MainMenuUI.loadName = "MainMenu";
        Application.LoadLevel(MainMenuUI.loadSence);
    }
}
