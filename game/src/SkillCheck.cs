/*
 * Applies a skill card to the characters on screen. When the card is tracked and charactersList is
 * empty, it shows a "character first" hint for one second. Otherwise it looks up the skill by the
 * marker's "FM_" name, and for each shown character whose attr matches the skill, it spawns the
 * skill effect on that character, broadcasts animation index 3 and plays a matching sound.
 * _loadedModel limits this to once per tracking session, and a first use marks the skill as owned
 * in memory and in SkillTable.
 */
using UnityEngine;
using System.Collections;

public class SkillCheck : MonoBehaviour 
{
    public static Renderer isRender;

    private bool _loadedModel;

    private bool _isSkillPlay;

    private GameObject _tempSound;

    SqlManager _sqlconl = new SqlManager();

    void Start()
    {
        _isSkillPlay = false;
    }

    void Update()
    {
        if (renderer.enabled)
        {
            if (GlobleManager.charactersList.Count == 0)
            {
                if (!_loadedModel)
                {
                    ARExperienceCtrl.CharacterFirst.SetActive(true);
                    Invoke("CharacterFirstOff", 1f);

                    _loadedModel = true;
                }
            }
            else
            {
                if (!_loadedModel)
                {
                    string trackableStr = transform.parent.GetComponent<MarkerBehaviour>().mMarkerID.ToString();
                    // Marker 120 is looked up as "FM_120".
                    Card.SkillCardInfo tempSkill = GetAllCardDate.cardDateBase.skillCard.Find(P => P.trackableStr == "FM_" + trackableStr);
                    print(tempSkill.name + "  " + tempSkill.trackableStr + "  " + tempSkill.id + "  " + tempSkill.attr);
                    foreach (Card.SpriteCardInfo characterProperty in GlobleManager.showCharactersList)
                    {
                        // The skill's attr is cast to byte to compare it with the character's
                        // attr.
                        if (characterProperty.attr == (byte)tempSkill.attr)
                        {
                            // Names are derived by replacement, e.g. id "Skill03" gives
                            // "Particles/Effect03" and then "SoundPre/Sound03".
                            string effName = tempSkill.id.Replace("Skill", "Effect");
                            // Every sprite in showCharactersList must have its model registered in
                            // charactersList under the same trackable name, as
                            // CharacterLoadARExperience does.
                            print("Particles/" + effName + "  " + GlobleManager.charactersList[characterProperty.trackableStr].name);
                            GameObject appearEffect = (GameObject)Instantiate(Resources.Load("Particles/" + effName), GlobleManager.charactersList[characterProperty.trackableStr].transform.position, GlobleManager.charactersList[characterProperty.trackableStr].transform.rotation);
                            appearEffect.transform.parent = GlobleManager.charactersList[characterProperty.trackableStr].transform;
                            
                            animationInfo _animationinfo;
                            _animationinfo.spriteNO = characterProperty.id;
                            _animationinfo.go = GlobleManager.charactersList[characterProperty.trackableStr];
                            _animationinfo.animationName = AnimationCtrlTest.animationNameStr[3];

                            print(_animationinfo.spriteNO + " " + _animationinfo.go + " " + _animationinfo.animationName);
                            Messenger<animationInfo>.Broadcast("PlayAnimation", _animationinfo, MessengerMode.REQUIRE_LISTENER);

                            _tempSound = (GameObject)Instantiate(Resources.Load("SoundPre/" + effName.Replace("Effect", "Sound")));
                            _tempSound.audio.volume = GlobleManager.playerinfo.soundonoff;
                            StartCoroutine(waitforSound(_tempSound, _tempSound.audio.clip.length));
                        }
                    }

                    _isSkillPlay = true;

                    _loadedModel = true;

                    // The owned flag is written only on first use, both into the stored list entry
                    // and into SkillTable.
                    if (tempSkill.has == 0)
                    {
                        GetAllCardDate.cardDateBase.skillCard[GetAllCardDate.cardDateBase.skillCard.IndexOf(tempSkill)].has = 1;
                        _sqlconl.SetItemValue<int>("SkillTable", "Has", 1, "NO", tempSkill.id);
                    }
                }
            }
        }
        else
        {
            // Losing the card re-arms the check, so the next sighting replays the skill or the
            // hint.
            _loadedModel = false;
        }

    }

    void CharacterFirstOff()
    {
        ARExperienceCtrl.CharacterFirst.SetActive(false);
    }

    IEnumerator waitforSound(GameObject sound, float sec)
    {
        yield return new WaitForSeconds(sec);
        Destroy(sound);
    }
}
