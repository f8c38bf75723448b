using System;
using System.Collections.Generic;
using UnityEngine;

namespace Host
{
    /// <summary>The scene table: for each scene the code loads, the objects it needs, with their tags,
    /// the scripts the code ties to them and the field values a scene would set. Scene references
    /// left unset are filled with blank placeholders by the engine stand-in.</summary>
    public static class Scenes
    {
        static readonly Dictionary<string, Action> table = new Dictionary<string, Action>
        {
            ["Logo"] = () => Add<test1>("test1"),
            ["LogoGuide"] = () => { },
            ["Loading"] = () => Add<Loading>("Loading"),
            ["MainMenu"] = MainMenu,
            ["Rank"] = () => { },
            ["ChooseSPTTanxian"] = () => { },
            ["CardGroup"] = () => { },
            ["ARCardGroup"] = () => { },
            ["FighterSecond"] = () => { },
            ["FighterAR"] = () => { },
            ["FreeFight"] = () => { },
            ["ARExperience"] = () => { },
            ["ActiveCard"] = () => { },
            ["HandBook"] = () => { },
        };

        public static bool Build(string name)
        {
            if (!table.TryGetValue(name, out Action build)) return false;
            build();
            return true;
        }

        static T Add<T>(string name, string tag = null, GameObject parent = null, bool active = true) where T : Component
        {
            var go = new GameObject(name);
            if (tag != null) go.tag = tag;
            if (parent != null) go.transform.parent = parent.transform;
            go.SetActive(active);
            return go.AddComponent<T>();
        }
        static GameObject Panel(string name, GameObject parent = null, bool active = false)
        {
            var go = new GameObject(name);
            if (parent != null) go.transform.parent = parent.transform;
            go.SetActive(active);
            return go;
        }

        /// <summary>A hidden prefab that the scripts clone: a placeholder, so its clones come up shown.</summary>
        static GameObject Prefab(string name, params Type[] components)
        {
            var go = Panel(name);
            go.placeholder = true;
            foreach (Type type in components) go.AddComponent(type);
            return go;
        }

        static void MainMenu()
        {
            var menu = Add<MainMenuUI>("MainMenuUI");
            menu.loadingSence = "Loading";
            menu.showAreaInfo = Panel("showAreaInfo");
            menu.xxStar = Add<UILabel>("xxStar", parent: menu.showAreaInfo);
            menu.bossIcon = Add<UISprite>("bossIcon", parent: menu.showAreaInfo).gameObject;
            menu.UIGridParent = Add<UIGrid>("AreaGrid", parent: Add<UIPanel>("AreaPanel", parent: menu.showAreaInfo).gameObject).gameObject;
            menu.Guide_Star = Add<UICloseGuide>("Guide_Star", active: false).gameObject;
            menu.Guide_Info = Add<UICloseGuide>("Guide_Info", active: false).gameObject;
            menu.showInstruction = new GameObject[5];
            for (int i = 0; i < 5; i++) menu.showInstruction[i] = Add<UICloseGuide>("showInstruction" + i, active: false).gameObject;
            Add<AudioOnOff>("Main Camera", "MainCamera");
            Add<UpdateVitality>("UpdateVitality", "Vitality");
            var info = Add<UIgetplayerinfo>("UIgetplayerinfo");
            info.ModifyShow = Panel("ModifyShow", info.gameObject);
            info.ModifyIcon = Panel("ModifyIcon", info.gameObject);
            info.UIGrid = Add<UIGrid>("IconGrid", parent: Add<UIPanel>("IconPanel", parent: info.ModifyIcon).gameObject).gameObject;
            info.IconItem = Prefab("IconItem", typeof(UISprite), typeof(UICheckbox), typeof(UIButtonSound), typeof(UIButtonMessageWithInt));
            info.IconItem.GetComponent<UIButtonMessageWithInt>().functionName = "SetIconIndex";
            Add<MainSceneUpdateView>("MainSceneUpdateView");
            Add<GoToActiveCard>("GoToActiveCard");
            Add<UIGameSoundSetting>("UIGameSoundSetting");
            Add<UIPlayInfoSetting>("UIPlayInfoSetting");
            Add<GameSoundControl>("GameSoundControl");
        }
    }
}
