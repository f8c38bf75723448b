/*
 * Builds a scene's objects by hand. Build looks up a scene name in a table of builder delegates,
 * runs the one it finds and returns false for any other name. Each builder makes GameObjects
 * through a few small helpers and puts the new objects, components and button targets into the
 * fields of that scene's scripts. Many builders make their controller inactive, fill its fields
 * and activate it last. The AR scenes also add the tracking camera through ARCamera and, through
 * Trackables, one tracked target per card row in the SQL database, each with a "Card" child that
 * carries the loader script for the card's kind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Host
{
    /// <summary>The scene table: for each scene the code loads, the objects it needs, with their tags,
    /// the scripts the code ties to them and the field values a scene would set. Scene references
    /// left unset are filled with blank placeholders by the engine stand-in.</summary>
    public static class Scenes
    {
        /// <summary>
        /// The keys are the names given to Player.LoadScene, and Shell starts with Logo. LogoGuide
        /// has an empty builder, so it still counts as a known name but adds no objects. Logo gives
        /// test1 two hidden panels, pic0 and pic1.
        /// </summary>
        static readonly Dictionary<string, Action> table = new Dictionary<string, Action>
        {
            ["Logo"] = () => Add<test1>("test1").pic = Panels("pic", 2),
            ["LogoGuide"] = () => { },
            ["Loading"] = () => Add<Loading>("Loading"),
            ["MainMenu"] = MainMenu,
            ["Rank"] = Rank,
            ["ChooseSPTTanxian"] = ChooseSPTTanxian,
            ["CardGroup"] = CardGroup,
            ["ARCardGroup"] = ARCardGroup,
            ["FighterSecond"] = () => FighterSecond(true),
            ["FighterAR"] = FighterAR,
            ["FreeFight"] = FreeFight,
            ["ARExperience"] = ARExperience,
            ["ActiveCard"] = ActiveCard,
            ["HandBook"] = HandBook,
        };

        /// <summary>
        /// Player.SceneBuilder points here. An unknown name returns false before anything is built,
        /// and true is returned only after the builder has run.
        /// </summary>
        public static bool Build(string name)
        {
            if (!table.TryGetValue(name, out Action build)) return false;
            build();
            return true;
        }

        /// <summary>
        /// The second argument is the tag. The active state is set before T is added, so an object
        /// made with active: false is already hidden when it gets its T.
        /// </summary>
        static T Add<T>(string name, string tag = null, GameObject parent = null, bool active = true) where T : Component
        {
            var go = new GameObject(name);
            if (tag != null) go.tag = tag;
            if (parent != null) go.transform.parent = parent.transform;
            go.SetActive(active);
            return go.AddComponent<T>();
        }
        /// <summary>
        /// A bare object with no components. Unlike Add, it is hidden unless active is true.
        /// </summary>
        static GameObject Panel(string name, GameObject parent = null, bool active = false)
        {
            var go = new GameObject(name);
            if (parent != null) go.transform.parent = parent.transform;
            go.SetActive(active);
            return go;
        }
        /// <summary>Hidden panels, or hidden objects holding a T, named name0, name1 ...</summary>
        static GameObject[] Panels(string name, int count, GameObject parent = null)
        {
            // The numbering starts at 0, so Panels("pic", 2) gives pic0 and pic1.
            return Enumerable.Range(0, count).Select(i => Panel(name + i, parent)).ToArray();
        }
        static T[] Hidden<T>(string name, int count, GameObject parent = null) where T : Component
        {
            // For example, Hidden<UISprite>("cost", 5, parent) gives cost0 to cost4, each a hidden
            // UISprite under parent.
            return Enumerable.Range(0, count).Select(i => Add<T>(name + i, parent: parent, active: false)).ToArray();
        }

        /// <summary>A hidden prefab that the scripts clone: a placeholder, so its clones come up shown.</summary>
        static GameObject Prefab(string name, params Type[] components)
        {
            var go = Panel(name);
            go.placeholder = true;
            // The types are added one by one, in the order given. Callers then reach them through
            // GetComponent to set fields such as functionName.
            foreach (Type type in components) go.AddComponent(type);
            return go;
        }

        /// <summary>A card prefab's level badge, hidden until a script shows it.</summary>
        static GameObject WithLevel(GameObject card)
        {
            // The card must already carry CardLV, and every caller includes it in its Prefab list.
            // Without it, level is null and the next line throws.
            var level = card.GetComponent<CardLV>();
            level.LVsprite = Add<UISprite>("LVsprite", parent: card, active: false);
            level.LVlabel = Add<UILabel>("LVlabel", parent: card, active: false);
            return card;
        }

        static void MainMenu()
        {
            var menu = Add<MainMenuUI>("MainMenuUI");
            // The value is the table's Loading key.
            menu.loadingSence = "Loading";
            menu.showAreaInfo = Panel("showAreaInfo");
            menu.xxStar = Add<UILabel>("xxStar", parent: menu.showAreaInfo);
            menu.bossIcon = Add<UISprite>("bossIcon", parent: menu.showAreaInfo).gameObject;
            // The nesting is showAreaInfo, then AreaPanel (UIPanel), then AreaGrid (UIGrid). The
            // field gets the grid's GameObject, not the component.
            menu.UIGridParent = Add<UIGrid>("AreaGrid", parent: Add<UIPanel>("AreaPanel", parent: menu.showAreaInfo).gameObject).gameObject;
            menu.soundBtn = Add<UIImageButton>("soundBtn").gameObject;
            menu.soundBtn.AddComponent<UISprite>();
            // The button sends the message SetSoundOnOff, by name, to the MainMenuUI object.
            var sound = menu.soundBtn.AddComponent<UIButtonMessage>();
            sound.target = menu.gameObject;
            sound.functionName = "SetSoundOnOff";
            menu.Guide_Star = Add<UICloseGuide>("Guide_Star", active: false).gameObject;
            menu.Guide_Info = Add<UICloseGuide>("Guide_Info", active: false).gameObject;
            menu.notEnoughVitality = Panel("notEnoughVitality");
            menu.showInstruction = new GameObject[5];
            // Five hidden guides, named showInstruction0 to showInstruction4, fill the
            // fixed-length array.
            for (int i = 0; i < 5; i++) menu.showInstruction[i] = Add<UICloseGuide>("showInstruction" + i, active: false).gameObject;
            // This object is tagged MainCamera, and the next one is tagged Vitality.
            Add<AudioOnOff>("Main Camera", "MainCamera");
            Add<UpdateVitality>("UpdateVitality", "Vitality");
            var info = Add<UIgetplayerinfo>("UIgetplayerinfo");
            info.ModifyShow = Panel("ModifyShow", info.gameObject);
            info.ModifyIcon = Panel("ModifyIcon", info.gameObject);
            // The icon grid sits under IconPanel, which is a hidden child of ModifyIcon.
            info.UIGrid = Add<UIGrid>("IconGrid", parent: Add<UIPanel>("IconPanel", parent: info.ModifyIcon).gameObject).gameObject;
            info.sure = Add<UIImageButton>("sure", parent: info.ModifyShow);
            info.sure.gameObject.AddComponent<UISprite>();
            // The sure button sends ModifyName to the UIgetplayerinfo object.
            var modify = info.sure.gameObject.AddComponent<UIButtonMessageWithInt>();
            modify.target = info.gameObject;
            modify.functionName = "ModifyName";
            info.IconItem = Prefab("IconItem", typeof(UISprite), typeof(UICheckbox), typeof(UIButtonSound), typeof(UIButtonMessageWithInt));
            info.IconItem.GetComponent<UIButtonMessageWithInt>().functionName = "SetIconIndex";
            Add<MainSceneUpdateView>("MainSceneUpdateView");
            Add<GoToActiveCard>("GoToActiveCard");
            var gameSound = Add<UIGameSoundSetting>("UIGameSoundSetting");
            gameSound.soundOnButton = Panel("soundOnButton", gameSound.gameObject);
            gameSound.soundOffButton = Panel("soundOffButton", gameSound.gameObject);
            Add<UIPlayInfoSetting>("UIPlayInfoSetting");
            Add<GameSoundControl>("GameSoundControl");
        }
    

        /// <summary>Deck editing (from the main menu) or picking a deck to fight (from ChooseSPTTanxian):
        /// CardGroupCtrl and SelectCard share one object and the two views.</summary>
        static void CardGroup()
        {
            // CardGroupCtrl starts inactive, and SelectCard is added to the same object. The
            // chained assignments then give both scripts the very same two view objects, both
            // visible.
            var group = Add<CardGroupCtrl>("CardGroupCtrl", active: false);
            var select = group.gameObject.AddComponent<SelectCard>();
            group.cardGroupView = select.cardGroupView = Panel("cardGroupView", active: true);
            group.cardSelectView = select.cardSelectView = Panel("cardSelectView", active: true);
            // The select view is placed at x = -1500, and the group view keeps its default
            // position.
            group.cardSelectView.transform.localPosition = new Vector3(-1500f, 0f, 0f);
            group.cardGridUI = Add<UIGrid>("GroupGrid", parent: group.cardGroupView).transform;
            group.cardShowView = Panel("cardShowView");
            group.gridUI = Add<UIGrid>("ShowGrid", parent: group.cardShowView).transform;
            group.delWarn = Panel("delWarn");
            // the fight buttons show when a deck is chosen to fight, the others when decks are edited
            group.showBtnFight = new[] { Panel("showBtnFight") };
            group.hideBtnFight = new[] { Panel("hideBtnFight") };
            // Each group item has a hidden child, delCardGroup, whose button sends
            // OnDelCardGroupWarn. The item's own message component points its checkBox field at
            // that child.
            group.cardGroupItem = Prefab("GroupItem", typeof(UISprite), typeof(UIButtonSound), typeof(UIButtonMessageWithInt));
            var delete = Add<UIButtonMessageWithInt>("delCardGroup", parent: group.cardGroupItem, active: false);
            delete.functionName = "OnDelCardGroupWarn";
            group.cardGroupItem.GetComponent<UIButtonMessageWithInt>().checkBox = delete.gameObject;
            group.cardItemCheck = WithLevel(Prefab("GroupCardItem", typeof(UISprite), typeof(CardLV)));

            // lableUI is a one-element array holding the cost label inside the select view.
            select.lableUI = new[] { Add<UILabel>("costLabel", parent: group.cardSelectView) };
            select.tabListParent = new Transform[3];
            // The three tab grids, TabList0 to TabList2, sit inside the select view. HandBook's
            // three lists are top-level instead.
            for (int i = 0; i < 3; i++) select.tabListParent[i] = Add<UIGrid>("TabList" + i, parent: group.cardSelectView).transform;
            select.smallListParent = Add<UIGrid>("SmallList", parent: Add<UIPanel>("SmallPanel", parent: group.cardSelectView).gameObject).transform;
            select.smallRefresh = select.smallListParent.parent.GetComponent<UIPanel>();
            select.cardItemCheck = WithLevel(Prefab("SelectCardItem", typeof(UISprite), typeof(UICheckbox), typeof(UICheckboxControlledObjectSendMes), typeof(CardLV)));
            // Checking a card item drives its hidden child selected.
            select.cardItemCheck.GetComponent<UICheckboxControlledObjectSendMes>().target = Panel("selected", select.cardItemCheck);
            select.smallItemCheck = Prefab("SmallCardItem", typeof(UISprite), typeof(UICheckbox), typeof(UICheckboxControlledObjectSendMes));
            // OnRemoveSelect is the same message that ARCardGroup's small items send.
            select.smallItemCheck.GetComponent<UICheckboxControlledObjectSendMes>().functionName = "OnRemoveSelect";
            // There is one hidden warning panel per Player.PlaceholderArrayLength, which is the
            // same count that ARCardGroup uses.
            select.warnInfo = Panels("warnInfo", Player.PlaceholderArrayLength);
            // The controller is activated only after both scripts' fields are filled.
            group.gameObject.SetActive(true);
        }

        static void HandBook()
        {
            var book = Add<HandBookCtrl>("HandBookCtrl", active: false);
            // Each book card sends showcardinfo with its struct, and it also shows a level badge.
            book.cardItemCheck = WithLevel(Prefab("BookCardItem", typeof(UISprite), typeof(UIButtonSound), typeof(UIButtonMessageWithStruct), typeof(CardLV)));
            book.cardItemCheck.GetComponent<UIButtonMessageWithStruct>().functionName = "showcardinfo";
            book.tabListParent = new Transform[3];
            for (int i = 0; i < 3; i++) book.tabListParent[i] = Add<UIGrid>("BookList" + i).transform;
            // The sprite, skill and item info views are created hidden. Each one then gets five
            // hidden cost sprites, cost0 to cost4.
            var (sprite, skill, item) = (Add<ShowSpriteCardInfo>("SpriteInfo", active: false), Add<ShowSkillCardInfo>("SkillInfo", active: false), Add<ShowItemCardInfo>("ItemInfo", active: false));
            sprite.cost = Hidden<UISprite>("cost", 5, sprite.gameObject);
            skill.cost = Hidden<UISprite>("cost", 5, skill.gameObject);
            item.cost = Hidden<UISprite>("cost", 5, item.gameObject);
            book.showInfo = new[] { sprite.gameObject, skill.gameObject, item.gameObject };
            book.BuyedBtn = Panel("BuyedBtn", active: true);
            var store = Add<ARSeerStore>("ARSeerStore", active: false);
            // The book and the store share the same visible BuyedBtn object, and its button sends
            // buy to the store.
            store.BuyedBtn = book.BuyedBtn;
            var buy = book.BuyedBtn.AddComponent<UIButtonMessage>();
            buy.target = store.gameObject;
            buy.functionName = "buy";
            // A single array of four BuyedWarn panels is held by both store.WarnShow and
            // book.BuyedWarn.
            store.WarnShow = book.BuyedWarn = Panels("BuyedWarn", 4);
            store.loadingPlan = Panel("loadingPlan");
            store.loadingPlanBG = Panel("loadingPlanBG");
            // The book is activated before the store, and both only after every shared field is
            // set.
            book.gameObject.SetActive(true);
            store.gameObject.SetActive(true);
            var tabs = Add<SelcetCard>("SelcetCard");
            // Only SpriteBook starts shown. This order is sprite, item, skill, unlike showInfo's
            // sprite, skill, item.
            tabs.Book = new[] { Panel("SpriteBook", active: true), Panel("ItemCardBook"), Panel("SkillCardBook") };
            // CardAni becomes a child of the sprite info view, and its Card_panel is that same
            // view.
            Add<CardAni>("CardAni", parent: book.showInfo[0]).Card_panel = book.showInfo[0];
        }
    

        static void ChooseSPTTanxian()
        {
            // SPTTanXianUICtrl is active from the start. TypeSeclect stays inactive until its
            // panels and prefabs are set.
            Add<SPTTanXianUICtrl>("SPTTanXianUICtrl");
            var type = Add<TypeSeclect>("TypeSeclect", active: false);
            type.Boss_panel = Add<UIPanel>("Boss_panel");
            type.UIGrid = Add<UIGrid>("BossGrid", parent: type.Boss_panel.gameObject).gameObject;
            type.iconSprite = Prefab("iconSprite", typeof(UISprite), typeof(UILabel));
            type.Explore_panel = Add<UIPanel>("Explore_panel");
            type.Monster_icon = Prefab("Monster_icon", typeof(UISprite), typeof(UILabel));
            // Prefab takes no parent, so the monster icon prefab is moved under Explore_panel
            // afterwards.
            type.Monster_icon.transform.parent = type.Explore_panel.transform;
            type.gameObject.SetActive(true);
        }

        /// <summary>The turn-based fight, without AR or (FighterAR) on the AR camera.</summary>
        static void FighterSecond(bool notARMode)
        {
            // notARMode is set while UIControl is still inactive. FighterSecond(true) builds the
            // plain fight, and FighterAR passes false.
            var ui = Add<UIControl>("UIControl", active: false);
            ui.notARMode = notARMode;
            ui.choosePanel = Panel("choosePanel");
            // The choose grid sits in ChoosePanel, under the hidden choosePanel, where the close
            // button also goes.
            ui.uiGrid = Add<UIGrid>("ChooseGrid", parent: Add<UIPanel>("ChoosePanel", parent: ui.choosePanel).gameObject).gameObject;
            ui.cardPre = Prefab("ChooseCard", typeof(UISprite), typeof(UIButtonMessageWithString));
            ui.UIBtnClose = Panel("UIBtnClose", ui.choosePanel);
            ui.Btn_ChooseAction = Panel("Btn_ChooseAction");
            ui.TimeNumObj = Add<UISprite>("TimeNumObj", active: false).gameObject;
            (ui.PanelWin, ui.PanelLost, ui.PanelWarn) = (Panel("PanelWin"), Panel("PanelLost"), Panel("PanelWarn"));
            // up to three on each side, and a fallen mark two places on; levels: players 0-2, enemies 3-5
            ui.playerIcon = Hidden<UISprite>("playerIcon", 6);
            // Six hidden enemy icons and six hidden level labels go alongside the six player
            // icons.
            ui.enemyIcon = Hidden<UISprite>("enemyIcon", 6);
            ui.Level = Hidden<UILabel>("Level", 6);
            ui.gameObject.SetActive(true);
            Add<FightRoundCtrl>("FightRoundCtrl");
            // Only this scene sets ResponseFlag. ARExperience and FreeFight add AnimationCtrlTest
            // without setting it.
            Add<AnimationCtrlTest>("AnimationCtrlTest").ResponseFlag = true;
        }
    
        /// <summary>The AR camera: the tracker's camera with its outline effect and the background camera it clones.</summary>
        static void ARCamera()
        {
            // The tracker camera carries the MainCamera tag, the tracker components and the
            // outline components.
            var camera = Add<Camera>("ARCamera", "MainCamera");
            camera.gameObject.AddComponent<QCARBehaviour>();
            camera.gameObject.AddComponent<TrackerEventHandler>();
            camera.gameObject.AddComponent<OutLine>();
            camera.gameObject.AddComponent<OutLineFindCam>();
            // The background camera has no tag and no tracker parts.
            Add<Camera>("BackgroundCamera(Clone)");
        }

        /// <summary>A trackable the camera reports to its DefaultTrackableEventHandler; an image
        /// target is named as the code reads it.</summary>
        static T Target<T>(string name) where T : TrackableBehaviour
        {
            var target = Add<T>(name);
            // Only an image target has its Trackable.Name set. A marker is identified by its
            // mMarkerID instead.
            if (target is ImageTargetBehaviour) target.Trackable.Name = name;
            target.gameObject.AddComponent<DefaultTrackableEventHandler>();
            return target;
        }

        /// <summary>One trackable per card in the database: a frame marker (FrameMarker and its id) for
        /// an FM_ card, an image target (its sprite's id) for an IM_ card. Its child "Card" (with a
        /// Renderer) gets the script for the card's kind, if any, which loads characters under
        /// itself, named "ARSeer_" and their id.</summary>
        static void Trackables(Type sprite, Type skill, Type item, Type image)
        {
            // The database is opened, read and closed before any object is created.
            var sql = new SqlManager();
            sql.OpenSql(sql.DataBaseName);
            // Sprite rows starting with "IM" take the image type, and all other sprite rows take
            // the sprite type. Skill and item rows always take skill and item. ToList runs the
            // whole projection before CloseSql.
            var cards = sql.GetCardSpriteInfo().Select(c => (c.trackableStr, c.trackableStr.StartsWith("IM") ? image : sprite))
                .Concat(sql.GetCardSkillInfo().Select(c => (c.trackableStr, skill)))
                .Concat(sql.GetCardItemInfo().Select(c => (c.trackableStr, item))).ToList();
            sql.CloseSql();
            foreach (var (trackable, script) in cards)
            {
                TrackableBehaviour target;
                // For example, "FM_12" gives FrameMarker12 with mMarkerID 12. A non-numeric
                // remainder makes int.Parse throw a FormatException.
                if (trackable.StartsWith("FM_"))
                {
                    var marker = Target<MarkerBehaviour>("FrameMarker" + trackable.Substring(3));
                    marker.mMarkerID = int.Parse(trackable.Substring(3));
                    target = marker;
                }
                else target = Target<ImageTargetBehaviour>(trackable.Replace("IM", "NO"));
                // The Card child is made for every row, even when no script follows.
                var card = Add<Renderer>("Card", parent: target.gameObject);
                if (script == null) continue;
                Component loader = card.gameObject.AddComponent(script);
                // GetField finds only public fields. A script type without the field is skipped by
                // the null-conditional operator.
                script.GetField("parentTransform")?.SetValue(loader, card.transform);
                script.GetField("characterFirstName")?.SetValue(loader, "ARSeer_");
            }
        }

        static void ARExperience()
        {
            var ctrl = Add<ARExperienceCtrl>("ARExperienceCtrl");
            ctrl.CharacterFirstTemp = Panel("CharacterFirst");
            ctrl.ItemCardWarnTemp = Panel("ItemCardWarn");
            Add<AnimationCtrlTest>("AnimationCtrlTest");
            // At most five frame markers are allowed here. ARCardGroup allows 1, and FighterAR and
            // FreeFight allow 2.
            Add<SetMaxFramemarkerNumber>("SetMaxFramemarkerNumber").currentSceneMaxFramemarkerNumber = 5;
            var touch = Add<TouchAnimationInfo>("TouchAnimation");
            // These are elements 1 to 3 of animationNameStr: the first is skipped and three are
            // taken, or fewer if the array is shorter.
            touch.animationName = AnimationCtrlTest.animationNameStr.Skip(1).Take(3).ToArray();
            touch.gameObject.AddComponent<TouchAnimationPlay>();
            Add<promptScript>("promptScript").promptUI = Panel("promptUI");
            ARCamera();
            Trackables(typeof(CharacterLoadARExperience), typeof(SkillCheck), typeof(IsItemCard), typeof(CharacterLoadARExpImage));
            // The movie target keeps the name ImageTargetMovie. Its Movie child is given its own
            // transform as parentTransform, while card loaders are given their Card's transform.
            var load = Add<MovieLoad>("Movie", parent: Target<ImageTargetBehaviour>("ImageTargetMovie").gameObject);
            load.gameObject.AddComponent<Renderer>();
            load.parentTransform = load.transform;
            (load.movieWarningWord, load.sameCardWarning, load.overCardMaxNum) = (Panel("movieWarningWord"), Panel("sameCardWarning"), Panel("overCardMaxNum"));
        }
    
        /// <summary>Building a deck by showing cards to the camera, one at a time.</summary>
        static void ARCardGroup()
        {
            var group = Add<ARCardGroupCtrl>("CardGroupUI", active: false);
            // The small-card grid is a direct child of the controller, and its items remove a
            // selection on uncheck, as in CardGroup.
            group.UIgrid = Add<UIGrid>("SmallList", parent: group.gameObject).transform;
            group.smallcardItem = Prefab("SmallCardItem", typeof(UISprite), typeof(UICheckbox), typeof(UICheckboxControlledObjectSendMes));
            group.smallcardItem.GetComponent<UICheckboxControlledObjectSendMes>().functionName = "OnRemoveSelect";
            group.warnInfo = Panels("warnInfo", Player.PlaceholderArrayLength);
            group.gameObject.SetActive(true);
            Add<SetMaxFramemarkerNumber>("SetMaxFramemarkerNumber").currentSceneMaxFramemarkerNumber = 1;
            ARCamera();
            // image is null here, so sprite cards whose string starts with "IM" get a Card with no
            // script.
            Trackables(typeof(SelectCardLoadSprite), typeof(SelectCardLoadSkill), typeof(SelectCardLoadItem), null);
        }

        /// <summary>The fight on the AR camera: it runs while the fight marker (FrameMarker0) is seen.</summary>
        static void FighterAR()
        {
            // This builds the whole UIControl fight with notARMode false, then adds the AR pieces.
            FighterSecond(false);
            Add<SetMaxFramemarkerNumber>("SetMaxFramemarkerNumber").currentSceneMaxFramemarkerNumber = 2;
            ARCamera();
            // ARFightCtrl sits under FrameMarker0. It is the only trackable this builder adds,
            // because Trackables is not called.
            var fight = Add<ARFightCtrl>("ARFightCtrl", parent: Target<MarkerBehaviour>("FrameMarker0").gameObject);
            fight.gameObject.AddComponent<Renderer>();
            (fight.ShowWarn, fight.LeftPic, fight.RightPic, fight.jiantou) = (Panel("ShowWarn"), Panel("LeftPic"), Panel("RightPic"), Panel("jiantou"));
        }
    
        /// <summary>Two sprite cards face to face fight each other.</summary>
        static void FreeFight()
        {
            var ui = Add<FightResourcesLoad>("FreeFightUI", active: false);
            // The camera is a plain Camera tagged MainCamera, without the components that ARCamera
            // adds.
            ui.ARcamera = Add<Camera>("ARCamera", "MainCamera");
            // There are two blood bars and two hidden blood labels under FreeFightUI.
            ui.articleBlood = Panels("articleBlood", 2, ui.gameObject);
            ui.bloodNum = Hidden<UILabel>("bloodNum", 2, ui.gameObject);
            var hit = Add<ButtonHitStrength>("ButtonHitStrength", active: false);
            hit.TimeNumObj = new[] { Add<UISprite>("TimeNum", parent: hit.gameObject, active: false).gameObject };
            ui.hitStrengButton = new GameObject[2];
            for (int i = 0; i < 2; i++)
            {
                // Both hidden strength buttons send HitStrengthType to the ButtonHitStrength
                // object.
                var button = Add<UIButtonMessage>("hitStrengButton" + i, parent: ui.gameObject, active: false);
                button.target = hit.gameObject;
                button.functionName = "HitStrengthType";
                ui.hitStrengButton[i] = button.gameObject;
            }
            // ButtonHitStrength is activated once its buttons exist and before FreeFightUI is
            // activated.
            hit.gameObject.SetActive(true);
            var round = Add<FightRound>("FightRound");
            round.GameOverSprite = Add<UISprite>("GameOverSprite", active: false);
            // The hidden restart button sends Restart to the FightRound object.
            var restart = Add<UIButtonMessage>("RestartButton", parent: ui.gameObject, active: false);
            restart.target = round.gameObject;
            restart.functionName = "Restart";
            ui.RestartButton = restart.gameObject;
            ui.gameObject.SetActive(true);
            var check = Add<FightCheckUp>("FightCheckUp");
            check.interruptShow = Add<UISprite>("interruptShow", active: false);
            // The title and the prompt start visible, while interruptShow stays hidden.
            check.title = Panel("title", active: true);
            check.prompt = Panel("prompt", active: true);
            Add<FightResult>("FightResult");
            Add<FreeFight.GetCharacterData>("GetCharacterData");
            Add<AnimationCtrlTest>("AnimationCtrlTest");
            Add<SetMaxFramemarkerNumber>("SetMaxFramemarkerNumber").currentSceneMaxFramemarkerNumber = 2;
            // Only sprite cards that do not start with "IM" get a loader. Skill, item and "IM"
            // sprite rows get a bare Card.
            Trackables(typeof(CharacterLoadFreeFight), null, null, null);
        }
    
        /// <summary>Card activation: a code scanned or typed is checked by the game server.</summary>
        static void ActiveCard()
        {
            var active = Add<ActiveCharacter>("ActiveCharacter");
            active.inputMode = Panel("inputMode");
            // The QR code label is a child of the hidden inputMode panel.
            active.inputQRcode = Add<UILabel>("inputQRcode", parent: active.inputMode);
            var result = Add<ActiveResult>("ActiveResult");
            (result.successActive, result.successStrengthen, result.ServerDisconnect) = (Panel("successActive"), Panel("successStrengthen"), Panel("ServerDisconnect"));
            (result.QRcodeWrong, result.QRcodeUsed, result.waitForReturn) = (Panel("QRcodeWrong"), Panel("QRcodeUsed"), Panel("waitForReturn"));
            var strengthen = Add<ActiveStrengthen>("ActiveStrengthen");
            (strengthen.ActiveSelcet, strengthen.StrengthenSelcet) = (Panel("ActiveSelcet"), Panel("StrengthenSelcet"));
            // ConnectSqlite gets its database file name here.
            Add<ConnectSqlite>("ConnectSqlite").dbname = "db_ARCardass.db";
            WaitingDisplay();
        }

        /// <summary>The display that shows while a reply from the game server is awaited.</summary>
        static void WaitingDisplay()
        {
            // Rank and ActiveCard both add this object, named ActiveUI.
            var wait = Add<WaitForServer>("ActiveUI");
            wait.labelText = Add<UILabel>("waitLabel", parent: wait.gameObject, active: false).gameObject;
            // The object stays active, but the WaitForServer component itself is disabled.
            wait.enabled = false;
        }
    
        /// <summary>The rank: the top ten from the game server, the player's own row, login and register.</summary>
        static void Rank()
        {
            // LoadRank stays inactive until all its fields are set. It gets the rank grid, the row
            // prefab and the visible self row.
            var rank = Add<Rank.LoadRank>("LoadRank", active: false);
            rank.UIGrid = Add<UIGrid>("RankGrid", parent: rank.gameObject).gameObject;
            rank.RankItem = Prefab("RankItem", typeof(UIRankValue));
            rank.selfItem = Add<UISelfValue>("selfItem", parent: rank.gameObject).gameObject;
            rank.LoginRegisiter = Panels("LoginRegisiter", 3);
            // There are three hidden login and register panels and six hidden warning labels.
            rank.labelWarn = Panels("labelWarn", 6);
            (rank.loginBtn, rank.panelWarn, rank.waitForReturn) = (Panel("loginBtn"), Panel("panelWarn"), Panel("waitForReturn"));
            rank.gameObject.SetActive(true);
            WaitingDisplay();
        }
    }
}
