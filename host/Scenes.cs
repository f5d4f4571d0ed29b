// The scenes a Unity project would hold, one builder per scene index the code loads. Builders
// only create the objects, names, tags, colliders and positions the code finds, add the game's
// components and set the fields the jobs depend on; every other serialized field is filled with
// a blank by the engine stand-in, and every decision is the game code's.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static class Scenes
    {
        public const int MainCity = 0, Run = 1, Tutorial = 2, Cellar = 3, Dungeon = 4;

        public static void Register()
        {
            EngineLoop.RegisterScene(MainCity, "MainCity", BuildMainCity);
            EngineLoop.RegisterScene(Run, "Game", () => Obj("Main Camera", null, typeof(Camera)).tag = "MainCamera");
            EngineLoop.RegisterScene(Tutorial, "Teaching", () => Obj("Main Camera", null, typeof(Camera)).tag = "MainCamera");
            EngineLoop.RegisterScene(Cellar, "Model_Type1", () => Obj("Main Camera", null, typeof(Camera)).tag = "MainCamera");
            EngineLoop.RegisterScene(Dungeon, "DiXiaShi", () => Obj("Main Camera", null, typeof(Camera)).tag = "MainCamera");
        }

        // ---- helpers ----
        public static GameObject Obj(string name, GameObject parent, params Type[] components)
        {
            var go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent.transform, false);
            foreach (var t in components) go.AddComponent(t);
            return go;
        }
        public static T Add<T>(string name, GameObject parent) where T : Component => Obj(name, parent).AddComponent<T>();
        public static Text Label(string name, GameObject parent, string text = "")
        {
            var t = Add<Text>(name, parent);
            t.text = text;
            return t;
        }
        public static Button Btn(string name, GameObject parent, string caption = null)
        {
            var b = Add<Button>(name, parent);
            if (caption != null) Label("Text", b.gameObject, caption);
            return b;
        }

        // ---- scene 0: the main city; the first launch shows the name entry ----
        static void BuildMainCity()
        {
            Obj("Main Camera", null, typeof(Camera)).tag = "MainCamera";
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
        }
    }
}
