/*
 * Drives the leaderboard screen. It creates ten rank rows and a player row, logs in automatically
 * when a password is stored, and otherwise requests only the top list. Server replies arrive as
 * Messenger events, and their handlers fill the rows, save credentials to the local PlayerInfo
 * table or show a timed warning. The login and registration forms check their input, send requests
 * through HandleMessage and keep the entered credentials so that later replies can store them.
 * Update broadcasts waitforReturn when a server wait has run for 20 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

namespace Rank
{
    public class LoadRank : MonoBehaviour
    {
        /// <summary>
        /// Holds the ten row objects created in Start; DisplayRankByScores writes reply entry i
        /// into row i.
        /// </summary>
        private List<GameObject> _rankItem = new List<GameObject>();
        public UILabel regisiterName;

        public UILabel regisiterPassword1;
        public UILabel regisiterPassword2;
        public UILabel LoginUserName;
        public UILabel LoginPassWord;

        public GameObject UIGrid;

        public GameObject selfItem;
        public GameObject RankItem;

        public GameObject[] LoginRegisiter;
        public GameObject panelWarn;

        public GameObject[] labelWarn;

        public static Rank rank;
        private SqlManager _sqlconn = new SqlManager();
        public GameObject loginBtn;
        private string _regName;
        private string _regPwd;
        public GameObject waitForReturn;
        /// <summary>
        /// Update reads this timer. A wait starts when _startTime is set to Time.time and
        /// _showDelay is set to true.
        /// </summary>
        public static float _startTime;
        public static bool _showDelay;
        /// <summary>
        /// Each AddListener here has a matching RemoveListener in OnDisable with the same name and
        /// type, so a disabled object leaves no handler registered.
        /// </summary>
        void OnEnable()
        {
            Messenger.AddListener("waitforReturn", waitforReturn);
            Messenger<List<game.GUser.UserObj>>.AddListener("DisplayRankByScores", DisplayRankByScores);
            Messenger<game.GUser.Msg_100_4_>.AddListener("DisplaySelfRank", DisplaySelfRank);
            Messenger<int>.AddListener("ShowWarn", ShowWarn);

            Messenger.AddListener("SetPlayInfo", SetPlayInfo);



        }

        void OnDisable()
        {
            Messenger.RemoveListener("waitforReturn", waitforReturn);
            Messenger<List<game.GUser.UserObj>>.RemoveListener("DisplayRankByScores", DisplayRankByScores);
            Messenger<game.GUser.Msg_100_4_>.RemoveListener("DisplaySelfRank", DisplaySelfRank);
            Messenger<int>.RemoveListener("ShowWarn", ShowWarn);

            Messenger.RemoveListener("SetPlayInfo", SetPlayInfo);

        }

        // Use this for initialization
        void Start()
        {
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
            // Rows are numbered 1 to 10 in advance, and only the names, scores, levels and icons
            // change when rankings arrive.
            for (int i = 0; i < 10; i++)
            {
                GameObject go = Instantiate(RankItem) as GameObject;
                go.transform.parent = UIGrid.transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                go.GetComponent<UIRankValue>().RankIndex.text = (i + 1).ToString();
                _rankItem.Add(go);
            }

            UIGrid.GetComponent<UIGrid>().repositionNow = true;

            UISelfValue item = selfItem.GetComponent<UISelfValue>();
            // The icon name is the prefix plus headId as text, so headId 5 gives Head_NO_005 and
            // headId 12 gives Head_NO_0012.
            item.RankIcon.spriteName = "Head_NO_00" + GlobleManager.playerinfo.headId.ToString();
            item.RankName.text = GlobleManager.playerinfo.name;
            // The level is the cube root of exp, truncated, so exp 30 gives about 3.1, shown as 3.
            // Every login request sends the same formula.
            item.RankLevel.text = ((int)Mathf.Pow(GlobleManager.playerinfo.exp, 1.0f / 3.0f)).ToString();
            item.RankIndex.text = "未登陆";
            item.RankScore.text = _sqlconn.CheckPlayerScore().ToString();

            // With a stored password, login is sent at once using the saved ID and the login
            // button is hidden. Without one, only the top list is requested and the login button
            // stays available.
            if (GlobleManager.playerinfo.pwd != string.Empty)
            {

                loginBtn.SetActive(false);
                HandleMessage.SendLogin(GlobleManager.playerinfo.ID,
                    GlobleManager.playerinfo.pwd,
                    _sqlconn.CheckPlayerScore(),
                    (int)Mathf.Pow(GlobleManager.playerinfo.exp, 1.0f / 3.0f),
                    GlobleManager.playerinfo.headId,
                    GlobleManager.playerinfo.name);
            }
            else
            {

                loginBtn.SetActive(true);
                regisiterflag = false;
                HandleMessage.sendGetTopData();
            }

        }


        /// <summary>
        /// When this is false, DisplaySelfRank writes the logged-in credentials to PlayerInfo.
        /// Start sets it to false on the path with no stored password.
        /// </summary>
        private bool regisiterflag;
        /// <summary>
        /// While ActiveUI's WaitForServer is enabled and a wait is flagged, this checks whether 20
        /// seconds have passed since _startTime. If so, it broadcasts waitforReturn, which requires
        /// a listener such as this object's waitforReturn, and then clears both flags so it fires
        /// only once.
        /// </summary>
        void Update()
        {
            if (GameObject.Find("ActiveUI").GetComponent<WaitForServer>().enabled)
            {
                if (_showDelay)
                {
                    if (Time.time - _startTime >= 20.0f)
                    {
                        Messenger.Broadcast("waitforReturn", MessengerMode.REQUIRE_LISTENER);
                        GameObject.Find("ActiveUI").GetComponent<WaitForServer>().enabled = false;
                        _showDelay = false;
                    }


                }
            }
        }
        /// <summary>
        /// Writes entry i to row i, so the list may hold at most ten entries. Rows beyond
        /// list.Count keep their previous contents.
        /// </summary>
        private void DisplayRankByScores(List<game.GUser.UserObj> list)
        {
            Debug.Log(list.Count);
            for (int i = 0; i < list.Count; i++)
            {
                UIRankValue tmp = _rankItem[i].GetComponent<UIRankValue>();
                tmp.RankName.text = list[i].name2;
                tmp.RankScore.text = list[i].score.ToString();
                tmp.RankLevel.text = list[i].level.ToString();
                tmp.RankIcon.spriteName = "Head_NO_00" + list[i].headId.ToString();
            }

        }

        /// <summary>
        /// Handles the self-rank reply. It closes the login UI, puts the server's position in the
        /// index label and refreshes the rest of the row from local data.
        /// </summary>
        private void DisplaySelfRank(game.GUser.Msg_100_4_ body)
        {

            loginBtn.SetActive(false);
            LoginRegisiter[0].SetActive(false);
            UISelfValue item = selfItem.GetComponent<UISelfValue>();
            item.RankIcon.spriteName = "Head_NO_00" + GlobleManager.playerinfo.headId.ToString();
            item.RankName.text = GlobleManager.playerinfo.name;

            item.RankLevel.text = ((int)Mathf.Pow(GlobleManager.playerinfo.exp, 1.0f / 3.0f)).ToString();
            item.RankIndex.text = body.index.ToString();
            item.RankScore.text = _sqlconn.CheckPlayerScore().ToString();
            if (!regisiterflag)
            {
                string[] str = { "PlayerID", "Pwd" };
                object[] obj = { GlobleManager.playerinfo.ID, GlobleManager.playerinfo.pwd };
                _sqlconn.SetItemValue("PlayerInfo", str, obj, 1);

            }
        }

        private void goLogin()
        {
            // An empty name is reported first with warning 3; otherwise an empty password gives
            // warning 4.
            if (LoginUserName.text == string.Empty ||
                LoginPassWord.text == string.Empty)
            {
                Debug.Log("用户或者密码为空");
                if (LoginUserName.text == string.Empty)
                {
                    ShowWarn(3);

                }
                else
                    ShowWarn(4);
            }
            else
            {
                print("发送用户名和密码");

                HandleMessage.SendLogin(LoginUserName.text, LoginPassWord.text,
                    _sqlconn.CheckPlayerScore(),
                    (int)Mathf.Pow(GlobleManager.playerinfo.exp, 1.0f / 3.0f),
                    GlobleManager.playerinfo.headId,
                    GlobleManager.playerinfo.name);
                // The credentials are stored before any reply arrives, so DisplaySelfRank and a
                // ShowWarn(0) retry use what the user has just typed.
                GlobleManager.playerinfo.ID = LoginUserName.text;
                GlobleManager.playerinfo.pwd = LoginPassWord.text;
            }


        }
        private void goRegisier()
        {
            // The prompt texts shown in the fields count as empty input.
            if (regisiterName.text == string.Empty ||
                regisiterPassword1.text == string.Empty ||
                regisiterPassword2.text == string.Empty ||
                regisiterName.text == "请输入QQ号码" ||
                regisiterPassword1.text == "请输入密码" ||
                regisiterPassword2.text == "请再输入密码")
            {
                Debug.Log("请输入用户名或者密码!");
                if (regisiterName.text == string.Empty || regisiterName.text == "请输入QQ号码")
                {
                    ShowWarn(3);
                }
                else
                    ShowWarn(4);
            }
            else if (regisiterPassword1.text != regisiterPassword2.text)
            {
                // Gives warning 2 when the two passwords differ.
                ShowWarn(2);

            }
            else
            {
                // These values are kept until the SetPlayInfo event saves them; a second
                // registration before that event overwrites them.
                _regName = regisiterName.text;
                _regPwd = regisiterPassword1.text;
                HandleMessage.SendRegister(regisiterName.text, regisiterPassword1.text);
                print("想服务器发送注册信息");
                LoginRegisiter[1].SetActive(false);

            }
        }

        /// <summary>
        /// Saves the pending registration to PlayerInfo and to the in-memory player, then hides the
        /// login button.
        /// </summary>
        private void SetPlayInfo()
        {
            string[] str = { "PlayerID", "Pwd" };
            object[] obj = { _regName, _regPwd };
            _sqlconn.SetItemValue("PlayerInfo", str, obj, 1);

            GlobleManager.playerinfo.ID = _regName;
            GlobleManager.playerinfo.pwd = _regPwd;
            loginBtn.SetActive(false);
        }
        /// <summary>
        /// Warning 0 also resends the login with the stored credentials. num indexes labelWarn, and
        /// HIdeWarn hides the panel and that label again after two seconds.
        /// </summary>
        public void ShowWarn(int num)
        {
            if (num == 0)
            {
                HandleMessage.SendLogin(GlobleManager.playerinfo.ID, GlobleManager.playerinfo.pwd,
                _sqlconn.CheckPlayerScore(),
                (int)Mathf.Pow(GlobleManager.playerinfo.exp, 1.0f / 3.0f),
                GlobleManager.playerinfo.headId,
                GlobleManager.playerinfo.name);
            }

            panelWarn.SetActive(true);
            labelWarn[num].SetActive(true);
            StartCoroutine(HIdeWarn(num));
        }

        IEnumerator HIdeWarn(int num)
        {
            yield return new WaitForSeconds(2.0f);
            panelWarn.SetActive(false);
            labelWarn[num].SetActive(false);

        }
        #region 界面返回
        void BackToMainMenu()
        {
            MainMenuUI.loadName = "MainMenu";
            Application.LoadLevel(MainMenuUI.loadSence);
        }
        #endregion

        #region 登录注册界面
        /// <summary>
        /// Closes panel 0 before opening panel num, so num 0 leaves panel 0 open.
        /// </summary>
        void showLoginReg(int num)
        {
            LoginRegisiter[0].SetActive(false);
            LoginRegisiter[num].SetActive(true);
        }
        void hideLoginReg(int num)
        {
            LoginRegisiter[num].SetActive(false);
        }
        #endregion
        /// <summary>
        /// This is the target of the waitforReturn broadcast sent by Update.
        /// </summary>
        void waitforReturn()
        {
            waitForReturn.SetActive(true);
        }
    }
    /// <summary>
    /// Holds an array of RANK_NUM list references whose elements stay null until they are assigned;
    /// LoadRank.rank uses this type.
    /// </summary>
    public class Rank
    {
        //名字缓存长度
        const int RANK_NUM = 10;


        private struct RankAttribute
        {
            public string name;
            public UInt32 expValue;
        }
        //该类成员变量类型为自定义结构List<RankAttribute>，长度为10 
        private List<RankAttribute>[] rankByScores = new List<RankAttribute>[RANK_NUM];


    }
}
