// Scene 1's end of a run, revive, pause, save and resume; the main city's load prompt.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// The end panel (Draw_card_Manger) that UI_View_Cotrl.End_UI shows and End_Game slides in, with
        /// its meter, cards and buttons; the pause button and panel; the save button and Save_Game_Panel.
        /// </summary>
        static void RunEnd(GameObject canvas)
        {
            GameObject Hidden(string name, GameObject parent) { var go = Obj(name, parent); go.SetActive(false); return go; }
            var gm = UnityEngine.Object.FindObjectOfType<Game_Manger>();
            var view = UnityEngine.Object.FindObjectOfType<View_manger>();
            var ui = UnityEngine.Object.FindObjectOfType<UI_View_Cotrl>();
            ui.End_UI = Hidden("End_UI", canvas);
            var end = Obj("End_Panel", ui.End_UI, typeof(RectTransform)).AddComponent<Draw_card_Manger>();
            gm.End_Panel = end.gameObject;
            // The meter's start speed, as HuifuMubu re-arms it; the pointer starts where it wraps to.
            end.Speed = 500;
            end.Pointer = At("Pointer", end.gameObject, -445, 0, typeof(RectTransform));
            end.progress = Obj("progress", end.gameObject, typeof(RectTransform));
            end.Text_percentage = Label("Text_percentage", end.gameObject);
            end.Score = Label("Score", end.gameObject);
            end.Card = Add<Image>("Card", end.gameObject);
            end.ZZ_Card = Obj("ZZ_Card", end.gameObject, typeof(Image));
            gm.ZZcard = end.ZZ_Card.GetComponent<Image>();
            end.Qua_image = Add<Image>("Qua_image", end.gameObject);
            end.Card_quality = Label("Card_quality", end.gameObject);
            end.gold_text = Label("gold_text", end.gameObject);
            end.Ck_Add_Gold = Label("Ck_Add_Gold", end.gameObject);
            end.Repeat_Panel = Hidden("Repeat_Panel", end.gameObject);
            end.Repeat_text = Label("Repeat_text", end.Repeat_Panel);
            end.ADEnd = Hidden("ADEnd", end.gameObject);
            gm.NewMax = Hidden("NewMax", end.gameObject);
            end.Restart = Btn("Restart", end.gameObject, "重新开始");
            end.Ad_Contiune = Btn("Ad_Contiune", end.gameObject, "复活");
            end.Exit = Btn("Exit", end.gameObject, "返回主城");

            view.Stop_Button = Btn("Stop_Button", canvas);
            view.Stop_Button.gameObject.AddComponent<Image>();
            view.ZTPanel = Hidden("ZTPanel", canvas);
            view.Counit_button = Btn("Counit_button", view.ZTPanel, "继续");

            view.Save_Button = Btn("Save_Button", canvas);
            view.Save_Panel = Hidden("Save_Panel", canvas);
            var save = view.Save_Panel.AddComponent<Save_Game_Panel>();
            save.yes = Btn("yes", view.Save_Panel, "是");
            save.no = Btn("no", view.Save_Panel, "否");
        }

        /// <summary>
        /// The main city's load prompt (View_manger.Load_Save), opened by the start hotspot while a run is
        /// saved; its buttons call MapTest's Load_Save and New_Game.
        /// </summary>
        static void MainCityLoadPrompt(GameObject canvas)
        {
            var view = UnityEngine.Object.FindObjectOfType<View_manger>();
            view.Load_Save = Obj("Load_Save", canvas);
            view.Load_Save.SetActive(false);
            var load = view.Load_Save.AddComponent<MapTest>();
            Btn("Load_Yes", view.Load_Save, "读取存档").onClick.AddListener(load.Load_Save);
            Btn("Load_No", view.Load_Save, "新游戏").onClick.AddListener(load.New_Game);
        }
    }
}
