/*
 * Spawns and manages one character model for a tracked marker, driven by whether this object's
 * renderer is enabled. On first visibility it looks up the card record for the marker, adds it to
 * GlobleManager.showCharactersList, and instantiates the matching prefab, hidden, under
 * parentTransform. On later frames it registers the model in GlobleManager.charactersList under
 * the marker key, plays an appear particle and sound, and grows the model from zero scale. After
 * that it requests the idle clip through the PlayAnimation message whenever nothing is playing.
 * When the renderer is disabled it unregisters the model and marks the fight round as ended.
 * Depending on marker counts, it also destroys the model so it is rebuilt next time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Card;

public class CharacterLoadFreeFight : MonoBehaviour
{
    public Transform parentTransform;//指定父物体的变换
    public string characterFirstName;
    public static Dictionary<int, string> charactersName = new Dictionary<int, string>();//角色的名字
    
    /// <summary>
    /// _loadedModel gates the one-time load; _appear is set again each time the marker is hidden,
    /// so the intro replays; _openflag drives the grow-in.
    /// </summary>
    private bool _loadedModel = false;
    public bool _appear = true;
    private bool _openflag = true;
    private bool _startLoad = true;
    
    private GameObject _charactars;
    private Vector3 _oringScale;
    private float startTime;
    private string trackableStr;//锚点的id号
    private SpriteCardInfo _tempSprite;
    private GameObject _tempSound;

    void Start()
    {

    }
    void Update()
    {
        if (renderer.enabled)
        {
            if (!_loadedModel)
            {
                trackableStr = transform.parent.GetComponent<MarkerBehaviour>().mMarkerID.ToString();
                //得到的结果会是这样的 FM_45
                trackableStr = "FM_" + trackableStr;
                print(trackableStr);
                // Every marker id used needs a matching card entry, because the result is
                // dereferenced below without a check.
                _tempSprite = GetAllCardDate.cardDateBase.spriteCard.Find(P => P.trackableStr == trackableStr);
                if (!GlobleManager.showCharactersList.Contains(_tempSprite))
                {
                    GlobleManager.showCharactersList.Add(_tempSprite);
                }
                //得到精灵的ID找到被激活的精灵
                print(_tempSprite.name + "  " + _tempSprite.trackableStr + "  " + _tempSprite.id);
                // The prefab path is "Characters/" plus characterFirstName plus the card id; the
                // cast expects Resources.Load to find it.
                _charactars = (GameObject)GameObject.Instantiate(Resources.Load("Characters/" + characterFirstName + _tempSprite.id));
                _charactars.transform.parent = parentTransform.transform;
                _charactars.transform.localPosition = new Vector3(0f, 0f, -1f);
                _charactars.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
                _oringScale = _charactars.transform.localScale;

                // Kept inactive until the grow-in branch activates it on a later frame.
                _charactars.SetActive(false);
                _loadedModel = true;
            }
            else
            {
                if (_openflag && _charactars)
                {
                    _charactars.SetActive(true);
                    // The Lerp factor is half the seconds since the appear effect started, and
                    // Lerp clamps it at 1, so full target scale is reached after two seconds. E.g.
                    // after one second the model is at half of _oringScale times spriteScalelarge.
                    _charactars.transform.localScale = Vector3.Lerp(Vector3.zero, _oringScale * GlobleManager.spriteScalelarge, (Time.time - startTime) * 0.5f);
                    // Growth stops only when the scale equals _oringScale exactly.
                    if (_charactars.transform.localScale == _oringScale)
                    {
                        _openflag = false;
                        _startLoad = false;
                    }
                }

                //前提是依靠    FREEfight开始才行   调用时的出场动画；
                if (_appear == true)
                {
                    // Runs once per appearance. Registering under the marker key is what
                    // FightCheckUp and ChackPosition count to detect two characters.
                    if (!GlobleManager.charactersList.ContainsKey(trackableStr))
                    {
                        GlobleManager.charactersList.Add(trackableStr, _charactars);
                    }
                    _openflag = true;
                    startTime = Time.time;
                    GameObject _temp = (GameObject)GameObject.Instantiate(Resources.Load("Particles/" + "Seer_Effect_Appear"), _charactars.transform.position, _charactars.transform.rotation);// 粒子效果
                    _temp.transform.parent = parentTransform.transform;
                    _tempSound = (GameObject)GameObject.Instantiate(Resources.Load("SoundPre/" + "Seer_Sound_Appear"));
                    _tempSound.GetComponent<AudioSource>().volume = GlobleManager.playerinfo.soundonoff;

                    // The sound object is destroyed once its clip length has elapsed.
                    StartCoroutine(waitforSound(_tempSound, _tempSound.GetComponent<AudioSource>().clip.length));

                    _appear = false;
                }
                else if (!_charactars.animation.isPlaying)
                {
                    /*参数：精灵ID   动画名称  动画的Sprite的name的编号（编号规则和编辑器里命名一致Sprite0001 指动画的第一帧Sprite）；*/
                    animationInfo info;
                    // The idle request passes the card id as spriteNO, so ids need an underscore
                    // for AnimationCtrlTest to play anything.
                    info.spriteNO = _tempSprite.id;
                    info.go = _charactars;
                    info.animationName = AnimationCtrlTest.animationNameStr[0];
                    Messenger<animationInfo>.Broadcast("PlayAnimation", info, MessengerMode.REQUIRE_LISTENER);
                }
            }
        }
        else
        {
            // Rearms the intro for the next time the marker is seen.
            _appear = true;
            if (_charactars)
            {
                // Losing a character marks the round as ended for FightCheckUp.
                FightCheckUp.fightRoundEnd = true;
                if (GlobleManager.charactersList.ContainsKey(trackableStr))
                {
                    GlobleManager.charactersList.Remove(trackableStr);
                }
                //能帧率判定主体加载与否
                if (GetMaxFramemarkerNumber.currentFramemarkerNumber >= GetMaxFramemarkerNumber.maxFramemarkerNumber)
                {
                    // Runs only once currentFramemarkerNumber reaches maxFramemarkerNumber. Before
                    // that the model is kept, and _loadedModel stays true so it is reused.
                    if (GlobleManager.showCharactersList.Contains(_tempSprite))
                    {
                        GlobleManager.showCharactersList.Remove(_tempSprite);
                    }
                    _loadedModel = false;
                    Destroy(_charactars);
                }
            }
        }
    }

    /// <summary>
    /// Waits sec seconds, then destroys the given sound object.
    /// </summary>
    IEnumerator waitforSound(GameObject sound, float sec)
    {
        yield return new WaitForSeconds(sec);
        Destroy(sound);
    }
}
