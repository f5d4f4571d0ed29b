// Scene 0, the main city; the first launch shows the name entry.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        static void BuildMainCity()
        {
            Camera();
            // Kept across scenes by the code itself (Scane_Mess.Start, Music_Ctrl.Awake).
            Obj("Scane_Mess", null, typeof(Scane_Mess), typeof(Save));
            Obj("Music", null, typeof(Music_Ctrl));
            var canvas = Obj("Canvas", null, typeof(Canvas));

            var cards = Obj("Card_Manger", canvas).AddComponent<Card_Manger>();
            cards.IsMainCtiy = true;
            cards.Card_type_list = new System.Collections.Generic.List<string>();
            cards.Cards = new GameObject[0];

            // The name entry: hidden until Cards_Main_manger finds no saved name.
            var creat = Obj("Creat_Name", canvas);
            creat.SetActive(false);
            var save = creat.AddComponent<New_Save>();
            save.take = Label("take", creat);
            var input = Add<InputField>("InputName", creat);
            save.put_Text = input.textComponent = Label("put_Text", input.gameObject);
            save.queding = Btn("queding", creat);
            save.qudingText = Label("Text", save.queding.gameObject, "确定");
            save.Wuwang = Btn("Wuwang", creat, "直接进入");

            var main = Obj("Cards_Main_manger", canvas).AddComponent<Cards_Main_manger>();
            main.Creat_Name = creat;
            MainCityRunPanels(canvas);
        }
    }
}
