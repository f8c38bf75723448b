/*
 * Plays a movie object on its tracked card while no character is registered in
 * GlobleManager.charactersList, and manages warning panels. The movie is spawned once per tracking
 * session from the Resources asset "movie00" and destroyed when tracking is lost or a character
 * exists. Other scripts call OnShowWarning directly or through the "OnShowWarning" message, and a
 * "SetBool" message arms a delayed warning that Update fires after three seconds. The over-limit
 * panel follows the framemarker count on every frame.
 */
using UnityEngine;

public class MovieLoad : MonoBehaviour
{
    public Transform parentTransform;

    public static bool movieOnPlay;
	
	private bool _loadedModel = false;

    public GameObject movieWarningWord;

    public GameObject sameCardWarning;

    public GameObject overCardMaxNum;

	private Quaternion _initializeRotation = Quaternion.Euler(new Vector3(0,0,0));

    private int showCardNum = -1;

    public static GameObject _movie;

    //以此来控制关闭同种类型卡片的警告
    private bool closeSameCardWarning;

    private float _startTime = 0;

    private bool _checkFlag = false;

	// Use this for initialization
	void Start ()
    {
        closeSameCardWarning = true;

        movieWarningWord.SetActive(false);
        sameCardWarning.SetActive(true);
        // The same-card warning is shown for the first five seconds of the scene.
        Invoke("CloseSameCardWarning", 5);
	}
	
	// Update is called once per frame
	void Update () 
	{

        if (renderer.enabled)
        {
            if (GlobleManager.charactersList.Count  < 1)
            {
                movieOnPlay = true;
                if (!_loadedModel)
                {
                    _movie = (GameObject)Instantiate(Resources.Load("movie00", typeof(GameObject)));
                    _movie.transform.parent = parentTransform.transform;
                    _movie.transform.localPosition = new Vector3(0, 0, 0);
                    _movie.transform.localRotation = _initializeRotation;
                    _loadedModel = true;
                }
            }
            else
            {
                // The warning appears only if a movie was up when a character appeared.
                if(_loadedModel)
                {
                    OnShowWarning();
                }

                movieOnPlay = false;
                _loadedModel = false;
                Destroy(_movie);
            }
        }
        else
        {
            movieOnPlay = false;
            _loadedModel = false;
            Destroy(_movie);
        }

        // Shown only when the framemarker count is exactly 5 and trackableMarker has entries.
        if (GetMaxFramemarkerNumber.currentFramemarkerNumber == 5 &&
            DefaultTrackableEventHandler.trackableMarker.Count > 0)
        {
            overCardMaxNum.SetActive(true);
        }
        else
        {
            overCardMaxNum.SetActive(false);
        }

        // E.g. SetBool(true) at time 10 fires the warning on the first frame after 13;
        // SetBool(false) only disarms it.
        if (_checkFlag && Time.time - _startTime > 3f)
        {
            OnShowWarning();

            _checkFlag = false;
        }
	}

    void CloseWarningWord()
    {
        movieWarningWord.SetActive(false);
    }

    void CloseSameCardWarning()
    {
        sameCardWarning.SetActive(false);
    }

    public void OnShowWarning()
    {
        movieWarningWord.SetActive(true);

        // Hides the warning four seconds later; each call schedules its own hide.
        Invoke("CloseWarningWord", 4);
    }

    void SetBool(bool flag)
    {
        _checkFlag = flag;
        _startTime = Time.time;
    }

	void OnEnable()
	{
		Messenger.AddListener("OnShowWarning", OnShowWarning);
        Messenger<bool>.AddListener("SetBool", SetBool);
	}

	void OnDisable()
	{
		Messenger.RemoveListener("OnShowWarning", OnShowWarning);
        Messenger<bool>.RemoveListener("SetBool", SetBool);
	}
}
