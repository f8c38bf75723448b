/*
 * Sets up free-fight data. Start seeds skill damage multipliers into a shared dictionary, and the
 * GetSpriteData message loads sprite data from the SQL database for the current frame marker.
 * Pressing space prints the Grass skill cards to the console.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
namespace FreeFight
{
public class GetCharacterData : MonoBehaviour
{ 
	public static List<Card.SpriteCardInfo> spriteCard = new List<Card.SpriteCardInfo>();
	void Start () {

        //伤害系数
        if (GlobleManager.CharacterListFreeFightSkillDamage.ContainsKey("Seer_Effect_Appear") == false)
        {
            GlobleManager.CharacterListFreeFightSkillDamage.Add("Seer_Effect_Appear", 1.1f);
            GlobleManager.CharacterListFreeFightSkillDamage.Add("Seer_Effect_LeafStorm", 1.2f);
            GlobleManager.CharacterListFreeFightSkillDamage.Add("Seer_Effect_SwingDance", 1.3f);
            GlobleManager.CharacterListFreeFightSkillDamage.Add("Seer_Effect_ThunderBird", 1.5f);
            GlobleManager.CharacterListFreeFightSkillDamage.Add("nothing", 1.0f);
        }

	}

   	void Update () {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            var temp = GetAllCardDate.cardDateBase.skillCard.Where(item => item.attr == Card.CardAttr.Grass ).ToList();

            foreach (var _a in temp)
            {
                print(_a.attr+_a.description);
            }
        }
	}

    void OnEnable()
    {
        Messenger.AddListener("GetSpriteData", GetSpriteData);
    }

    void OnDisable()
    {
        Messenger.RemoveListener("GetSpriteData", GetSpriteData);
    }
	void GetSpriteData() {

		SqlManager _sqlmanager = new SqlManager ();
		_sqlmanager.OpenSql (_sqlmanager.DataBaseName);
		// currentFramemarkerNumber minus one serves both as the index into charactersNumberList
		// and as the second argument; the connection is opened before the read and closed after
		// it.
		_sqlmanager.GetSpriteData (GlobleManager.charactersNumberList [GetMaxFramemarkerNumber.currentFramemarkerNumber-1],GetMaxFramemarkerNumber.currentFramemarkerNumber-1);
		_sqlmanager.CloseSql ();
	}


}
}
