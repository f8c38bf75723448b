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
            Add<UIgetplayerinfo>("UIgetplayerinfo");
            Add<MainSceneUpdateView>("MainSceneUpdateView");
            Add<GoToActiveCard>("GoToActiveCard");
            Add<UIGameSoundSetting>("UIGameSoundSetting");
            Add<UIPlayInfoSetting>("UIPlayInfoSetting");
            Add<GameSoundControl>("GameSoundControl");
        }
    }
}
