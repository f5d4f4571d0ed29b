// Scene 4, the dungeon and the devil road; the basement panel's parts in the main city.
using System;
using UnityEngine;
using UnityEngine.UI;
using Chronos;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>The basement panel's fade (the city's one fade image, Start_Panel's) and its starting-hand button.</summary>
        static void MainCityDungeon(GameObject canvas)
        {
            var view = UnityEngine.Object.FindObjectOfType<View_manger>();
            var road = view.DiXiaShi_Panel.GetComponent<DixiaShi_Start>();
            road.Guodu_Image = view.Start_Panel.GetComponent<Start_Panel>().Guodu_Image;
            road.Initial = Btn("DiXiaShi_Initial", road.gameObject, "初始卡牌");
        }

        /// <summary>
        /// One arena: the hero (a mode scene: Is_Model1 and Is_DiXiaShi), the hand, the spawner
        /// (Model_Craet_Map) with its spawn points, the devil bar, the clock and the end panel.
        /// </summary>
        static void BuildDungeon()
        {
            Camera();
            var canvas = Obj("Canvas", null, typeof(Canvas));
            Hand(canvas);
            var enemy = ModeFight(Hero(canvas, false));
            var gm = UnityEngine.Object.FindObjectOfType<Game_Manger>();
            gm.Is_Model1 = gm.Is_DiXiaShi = true;

            Obj("DataTool", null, typeof(DataTool));
            Obj("Total", null, typeof(Total));
            Obj("EnemyCtrl", null, typeof(EnemyCtrl));
            Label("YinCoin", Obj("YinCoinManger", canvas, typeof(YinCoinManger)));
            var bar = Obj("Devil_Pross", canvas).AddComponent<Devil_Pross>();
            bar.pross = Obj("pross", bar.gameObject, typeof(RectTransform)).GetComponent<RectTransform>();
            bar.pross.localScale = new Vector3(0, 1, 1);
            var clock = Obj("Timer", canvas, typeof(Timeline)).AddComponent<Timer>();
            clock.GetComponent<Timeline>().globalClockKey = "Scance";
            clock.text_timeSpend = Label("text_timeSpend", clock.gameObject);
            clock.jindu = Add<Image>("jindu", clock.gameObject);

            // The spawner: spawn points around the hero's start, the enemies it draws from.
            var spawner = Obj("Model_Craet_Map", null).AddComponent<Model_Craet_Map>();
            spawner.Posfu = Obj("Posfu", null).transform;
            foreach (var (x, y) in new[] { (-6, -3), (6, -3), (-6, 3), (6, 3) }) At("Pos", spawner.Posfu.gameObject, x, y);
            spawner.Emenys = new[] { enemy };

            // The end panel, grown from nothing by Start_end: reward, revive for an ad, exit.
            var end = Obj("DixiaShi_End", canvas).AddComponent<DixiaShi_End>();
            end.transform.localScale = Vector3.zero;
            end.Jiangli_text = Label("Jiangli_text", end.gameObject);
            end.Jiangli_Image = Add<Image>("Jiangli_Image", end.gameObject);
            end.Ad_Do = Btn("Ad_Do", end.gameObject, "复活");
            end.Exit_button = Btn("Exit_button", end.gameObject, "退出");
            end.henggang = Obj("henggang", end.gameObject);
            end.henggang.SetActive(false);
        }
    }
}
