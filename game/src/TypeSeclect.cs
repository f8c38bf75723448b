/*
 * Fills GlobleManager.EnemyList for the next fight, using the area in GlobleManager.globeAreaNum.
 * When FlagSptTanxian is false it adds a boss and one or two minions and shows them as icons in a
 * grid. Otherwise it adds one random monster to the explore panel. Card indices and levels come
 * from UnityEngine.Random.
 */
using UnityEngine;

public class TypeSeclect : MonoBehaviour {
	public UIPanel Boss_panel;
	public UIPanel Explore_panel;
	public GameObject Monster_icon;
	public GameObject UIGrid;
	public GameObject iconSprite;
	public static bool FlagSptTanxian;
	
	int level;
	// Use this for initialization
	void Start () {
		
		GlobleManager.EnemyList.Clear ();
		Boss_panel.gameObject.SetActive (false);
		Explore_panel.gameObject.SetActive (false);
		
		if(!GlobleManager.FlagSptTanxian)
		{
			
			Boss_panel.gameObject.SetActive (true);
			// Boss level is (area + 1) * 5 + 3, e.g. 8 for area 0 and 18 for area 2; card 0 of the
			// area is the boss.
			level = (GlobleManager.globeAreaNum+1) * 5 + 3;
			FightDate BossFight = FightDate.SetDate (GlobleManager.globeAreaNum,0,level);

			GlobleManager.EnemyList.Add(BossFight);
			
			GameObject spriteIcon = Instantiate( iconSprite) as GameObject;
			spriteIcon.transform.parent = this.UIGrid.transform;
			spriteIcon.transform.localPosition = Vector3.zero;
			spriteIcon.transform.localScale = Vector3.one;

			spriteIcon.GetComponentInChildren<UISprite>().spriteName = "Head_" + BossFight.Id;

			spriteIcon.GetComponentInChildren<UILabel>().text = "Lv:" + level;

			// Integer Random.Range excludes its maximum, so this picks 1 or 2 minions.
			int randNum = Random.Range (1,3);

			switch(randNum){
			case 1:
				int count1 = Fight.AreaSpriteMgr.AreaspriteCard[GlobleManager.globeAreaNum].spriteCard.Count;
				// Card index runs from 1 to count - 1, skipping the boss card; level runs from
				// area * 5 + 1 to area * 5 + 4, e.g. 1 to 4 for area 0.
				int num1 = Random.Range(1, count1);
				level = Random.Range (GlobleManager.globeAreaNum * 5 + 1, (GlobleManager.globeAreaNum + 1) * 5);
				FightDate date1 = FightDate.SetDate(GlobleManager.globeAreaNum, num1,level);
				GlobleManager.EnemyList.Add(date1);

				spriteIcon = Instantiate( iconSprite) as GameObject;
				spriteIcon.transform.parent = this.UIGrid.transform;
				spriteIcon.transform.localPosition = Vector3.zero;
				spriteIcon.transform.localScale = Vector3.one;

				spriteIcon.GetComponentInChildren<UISprite>().spriteName = "Head_" + date1.Id;

				spriteIcon.GetComponentInChildren<UILabel>().text = "Lv:" + level;

				// With only two icons the grid is shifted 75 units left.
				this.UIGrid.transform.localPosition = new Vector3(-75f,0.0f,this.UIGrid.transform.localPosition.z);

				break;

			case 2:
				int count = Fight.AreaSpriteMgr.AreaspriteCard[GlobleManager.globeAreaNum].spriteCard.Count;
				// Splits the cards into halves so the two picks differ: with count 6, num is 1 or
				// 2 and num3 is num plus 1 or 2, so num3 is always above num.
				int num = Random.Range(1, count/2);
				int num3=Random.Range( 1,count-count/2)+num;


				level = Random.Range (GlobleManager.globeAreaNum * 5 + 1, (GlobleManager.globeAreaNum + 1) * 5);
				FightDate date2 = FightDate.SetDate(GlobleManager.globeAreaNum, num,level);
				GlobleManager.EnemyList.Add(date2);
				
				spriteIcon = Instantiate( iconSprite) as GameObject;
				spriteIcon.transform.parent = this.UIGrid.transform;
				spriteIcon.transform.localPosition = Vector3.zero;
				spriteIcon.transform.localScale = Vector3.one;
				spriteIcon.GetComponentInChildren<UISprite>().spriteName = "Head_" + date2.Id;
				spriteIcon.GetComponentInChildren<UILabel>().text = "Lv:" + level;


				level = Random.Range (GlobleManager.globeAreaNum * 5 + 1, (GlobleManager.globeAreaNum + 1) * 5);
				date2 = FightDate.SetDate(GlobleManager.globeAreaNum, num3,level);
				GlobleManager.EnemyList.Add(date2);

				spriteIcon = Instantiate( iconSprite) as GameObject;
				spriteIcon.transform.parent = this.UIGrid.transform;
				spriteIcon.transform.localPosition = Vector3.zero;
				spriteIcon.transform.localScale = Vector3.one;
				
				spriteIcon.GetComponentInChildren<UISprite>().spriteName = "Head_" + date2.Id;
				
				spriteIcon.GetComponentInChildren<UILabel>().text = "Lv:" + level;
	
				break;
			}

			// Swaps the first and last entries so the boss ends up last, e.g. [boss, m1, m2]
			// becomes [m2, m1, boss]; the icons keep their creation order.
			FightDate tempDate = GlobleManager.EnemyList [0];
			GlobleManager.EnemyList [0] = GlobleManager.EnemyList [GlobleManager.EnemyList.Count - 1];
			GlobleManager.EnemyList [GlobleManager.EnemyList.Count - 1] = tempDate;



			this.UIGrid.GetComponent<UIGrid>().repositionNow = true;
		}
		else
		{

			Explore_panel.gameObject.SetActive (true);
			
			Monster_icon.gameObject.SetActive (true);
			
			level = Random.Range (GlobleManager.globeAreaNum * 5 + 1, (GlobleManager.globeAreaNum + 1) * 5);
			FightDate ExploreFight = FightDate.SetDate ( 
			              GlobleManager.globeAreaNum,	
			              Random.Range (1,Fight.AreaSpriteMgr.AreaspriteCard [GlobleManager.globeAreaNum].spriteCard.Count),
			              level);

			GlobleManager.EnemyList.Add(ExploreFight);
			
			
			Monster_icon.GetComponentInChildren<UISprite>().spriteName = "Head_" + ExploreFight.Id;
			
			Monster_icon.GetComponentInChildren<UILabel>().text = "Lv:" + level;
			
			
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Pressing Space prints each enemy's id, name and current hp to the console.
		if(Input.GetKeyDown(KeyCode.Space))
		{
			foreach (FightDate date in GlobleManager.EnemyList)
			{
				print (date.Id + date.name + date.curHp);
			}
		}
	}
}
