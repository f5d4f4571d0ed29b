// Scene 1 (a run), 2 (the tutorial), 3 (the timed cellar mode) and 4 (the dungeon).
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>The main city's panels that start a run (Start_Panel, the load prompt).</summary>
        static void MainCityRunPanels(GameObject canvas)
        {
            var view = UnityEngine.Object.FindObjectOfType<View_manger>();
            Label("YinCoin", Obj("YinCoinManger", canvas, typeof(YinCoinManger)));
            var panel = Obj("Start_Panel", canvas);
            panel.SetActive(false);
            var start = panel.AddComponent<Start_Panel>();
            start.Start_Game = Btn("Start_Game", panel, "开始游戏");
            start.Close_button = Btn("Close", panel);
            start.Player_Image = Add<Image>("Player_Image", panel);
            start.Guodu_Image = Obj("Guodu_Image", canvas, typeof(Image));
            start.Guodu_Image.SetActive(false);
            view.Start_Panel = panel;
        }

        static void BuildRun() => Camera();
        static void BuildTutorial() => Camera();
        static void BuildCellar() => Camera();
        static void BuildDungeon() => Camera();
    }
}
