// Scene 0's hero change, the cat and the rewarded-ad panels.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        static void MainCityHeroes(GameObject canvas)
        {
            var view = UnityEngine.Object.FindObjectOfType<View_manger>();
            // The hero change panel (opened at 火堆) and its buy panel.
            var change = view.Change_Player_UI_Panel.AddComponent<Change_Player_UI>();
            change.NorMal_Btn = Btn("NorMal_Btn", change.gameObject, "骑士");
            change.Bow_Btn = Btn("Bow_Btn", change.gameObject, "弓箭手");
            change.Change_Btn = Btn("Change_Btn", change.gameObject, "选择");
            change.Close_Btn = Btn("Close_Btn", change.gameObject, "关闭");
            change.Player_Ico_1 = Obj("Player_Ico_1", change.gameObject, typeof(RectTransform));
            change.Player_Ico_2 = Obj("Player_Ico_2", change.gameObject, typeof(RectTransform));
            change.Player_Name = Label("Player_Name", change.gameObject);
            change.Player_Shanghai = Label("Player_Shanghai", change.gameObject);
            change.Player_Speed = Label("Player_Speed", change.gameObject);
            change.TeSe_JieShao = Label("TeSe_JieShao", change.gameObject);
            change.Buy_UI = Obj("Buy_UI", change.gameObject);
            change.Buy_UI.SetActive(false);
            var buy = change.Buy_UI.AddComponent<Buy_Player>();
            buy.Buy_Btn = Btn("Buy_Btn", buy.gameObject, "购买");
            buy.Close_Btn = Btn("Buy_Close", buy.gameObject, "关闭");
            buy.Buy_Text = Label("Buy_Text", buy.gameObject);
            buy.error = Label("error", buy.gameObject, "金币不足").gameObject;
            buy.error.SetActive(false);

            // The cat: 小喵喵 wanders (or follows); its panel is opened by scale, so it is live from the start.
            var cat = FindIn<XiaoCat>("小喵喵");
            cat.animator = cat.gameObject.AddComponent<Animator>();
            cat.Player = GameObject.Find("Player"); // so no blank named Player is made (Awake finds it again)
            var panel = Obj("XiaomiaomiaoPanel", canvas).AddComponent<XiaomiaomiaoPanel>();
            panel.transform.localScale = Vector3.zero;
            view.XiaomiaomiaoPanel = panel.gameObject;
            panel.adButton = Btn("adButton", panel.gameObject, "看广告领猫粮");
            panel.eatFoodButton = Btn("eatFoodButton", panel.gameObject);
            panel.buttonText = Label("Text", panel.eatFoodButton.gameObject, "喂食");
            panel.closeButton = Btn("closeButton", panel.gameObject, "关闭");
            panel.tipText = Label("tipText", panel.gameObject);
            panel.foodNumText = Label("foodNumText", panel.gameObject);

            // The knight's daily ad (View_manger.Ad_Gameee, 主城广告: Jinbi_x3), opened by scale.
            view.Ad_Gameee = AdReward("Ad_Gameee", canvas, Main_Ad_Type.Jinbi_x3, "GetRea");
            view.Ad_Gameee.transform.localScale = Vector3.zero;

            // The card shop's video button opens the gold ad toast (the shop itself is the card screens').
            var shop = canvas.GetComponentInChildren<Buy_Card>(true);
            shop.ViodeAD = Btn("ViodeAD", shop.gameObject, "看广告");
            var toast = Obj("Get_Ad_Totast", shop.gameObject).AddComponent<AD_Get_Gold>();
            toast.transform.localScale = Vector3.zero;
            shop.Get_Ad_Totast = toast.gameObject;
            toast.Yes_Button = Btn("Yes_Button", toast.gameObject, "观看");
            toast.No_Button = Btn("No_Button", toast.gameObject, "取消");
            toast.text = Label("text", toast.gameObject);
            // The loading view (View_manger.Open_Loading) is hidden until it is opened.
            view.Loading_Obj = Obj("Loading_Obj", canvas);
            view.Loading_Obj.SetActive(false);

            // The devil road panel (地下室, the dungeon's): with no ticket left its popup offers one for an ad.
            var road = view.DiXiaShi_Panel.GetComponent<DixiaShi_Start>();
            road.Start_Game = Btn("Start_Game", road.gameObject, "开始");
            road.RCJ_Num = Label("RCJ_Num", road.gameObject);
            road.Ruchang_Tanchuang = AdReward("Ruchang_Tanchuang", road.gameObject, Main_Ad_Type.Devil_RCJ, "RCJ_GetRea");
            road.Ruchang_Tanchuang.SetActive(false);
        }

        static GameObject AdReward(string name, GameObject parent, Main_Ad_Type type, string button)
        {
            var reward = Obj(name, parent).AddComponent<Rank_Reward>();
            reward.Dd_type = type;
            reward.GetRea = Btn(button, reward.gameObject, "观看广告");
            reward.Close = Btn(name + "_Close", reward.gameObject, "关闭");
            return reward.gameObject;
        }
    }
}
