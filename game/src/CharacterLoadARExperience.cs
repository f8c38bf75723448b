/*
 * Loads and shows the character for a tracked AR card whenever this object's renderer is enabled.
 * The parent marker or image target gives a trackable name that selects a sprite card, and the
 * card's id picks the prefab. The instance is stored in GlobleManager.charactersList under that
 * name and the sprite in showCharactersList, which SkillCheck and TouchAnimationPlay read. Each
 * appearance grows the model in, plays an appear effect and sound, and then keeps requesting the
 * idle animation through "PlayAnimation". Losing tracking destroys the model and removes both
 * shared entries.
 */
using UnityEngine;
using System.Collections;

public class CharacterLoadARExperience : MonoBehaviour 
{
    public Transform parentTransform;

    public string characterFirstName;

    private bool _loadedModel = false;

    private GameObject _charactars;

    private Vector3 _oringScale;

    private float startTime;

    private bool _appear = true;

    private bool _openflag = true;

    private string trackableStr;

    private Card.SpriteCardInfo _tempSprite;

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
                if (transform.parent.GetComponent<MarkerBehaviour>())
                {
                    // Marker id 7 becomes "FM_7"; image target names have "NO" swapped for "IM".
                    trackableStr = transform.parent.GetComponent<MarkerBehaviour>().mMarkerID.ToString();
                    trackableStr = "FM_" + trackableStr;
                }
                else
                {
                    trackableStr = transform.parent.GetComponent<ImageTargetBehaviour>().ImageTarget.Name;
                    trackableStr = trackableStr.Replace("NO", "IM");
                }

                print(trackableStr);
                
                _tempSprite = GetAllCardDate.cardDateBase.spriteCard.Find(P => P.trackableStr == trackableStr);
                
                //人物卡进行分享/制作
                if (!GlobleManager.showCharactersList.Contains(_tempSprite))
                {
                    GlobleManager.showCharactersList.Add(_tempSprite);
                }
                
                print(_tempSprite.name + "  " + _tempSprite.trackableStr + "  " + _tempSprite.id);
                _charactars = (GameObject) Instantiate(Resources.Load ("Characters/" + characterFirstName + _tempSprite.id));
                _charactars.transform.parent = parentTransform.transform;
                _charactars.transform.localPosition = new Vector3(0,0,0);
                _charactars.transform.localRotation = Quaternion.Euler(new Vector3(0,0,0));

                // If another object already registered this trackable name, that first model stays
                // in the map and this one is not added.
                if (!GlobleManager.charactersList.ContainsKey(trackableStr))
                {
                    GlobleManager.charactersList.Add(trackableStr, _charactars);
                }
                
                _oringScale = _charactars.transform.localScale;

                startTime = Time.time;
                // Stays hidden on the loading frame; the next frame enables it and starts the
                // grow-in.
                _charactars.SetActive(false);

                _loadedModel = true;
            }
            else
            {
                if (_openflag)
                {
                    if (_charactars)
                    {
                        _charactars.SetActive(true);
                        // The Lerp factor is elapsed time * 0.5, so the full scale is reached
                        // after two seconds; e.g. at 0.5 seconds the model is at a quarter of the
                        // target.
                        _charactars.transform.localScale = Vector3.Lerp(Vector3.zero, _oringScale * GlobleManager.spriteScalelarge, (Time.time - startTime) * 0.5f);
                        if (_charactars.transform.localScale == _oringScale)
                        {
                            _openflag = false;
                        }
                    }
                }

                // True on the first frame after a load, because tracking loss resets it.
                if (_appear)
                {
                    _openflag = true;
                    GameObject appearEffect = (GameObject)Instantiate(Resources.Load("Particles/Seer_Effect_Appear"), _charactars.transform.position, _charactars.transform.rotation);
                    appearEffect.transform.parent = parentTransform.transform;

                    _tempSound = (GameObject)Instantiate(Resources.Load("SoundPre/Seer_Sound_Appear"));
                    _tempSound.audio.volume = GlobleManager.playerinfo.soundonoff;
                    // The sound object itself is passed to the coroutine, so each coroutine
                    // destroys the object it was started for.
                    StartCoroutine(waitforSound(_tempSound, _tempSound.audio.clip.length));

                    _appear = false;
                }
                else
                {
                    // Requests name index 0 each time the model's Animation has stopped, so the
                    // idle animation keeps looping.
                    if (!_charactars.animation.isPlaying)
                    {
                        animationInfo _animationinfo;
                        _animationinfo.spriteNO = _tempSprite.id;
                        _animationinfo.go = _charactars;
                        _animationinfo.animationName = AnimationCtrlTest.animationNameStr[0];
                       
                        Messenger<animationInfo>.Broadcast("PlayAnimation", _animationinfo, MessengerMode.REQUIRE_LISTENER);
                    }
                }
            }
        }
        else
        {
            _appear = true;

            // Shared entries are removed only when a model exists and its name is registered.
            if (_charactars && GlobleManager.charactersList.ContainsKey(trackableStr))
            {
                GlobleManager.charactersList.Remove(trackableStr);

                //人物卡进行分享/制作
                GlobleManager.showCharactersList.Remove(_tempSprite);
            }
            Destroy(_charactars);
            // The next tracked frame loads a fresh model.
            _loadedModel = false;
        }
    }

    IEnumerator waitforSound(GameObject sound, float sec)
    {
        yield return new WaitForSeconds(sec);
        Destroy(sound);
    }
}
