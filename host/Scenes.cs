// The scenes a Unity project would hold, one builder per scene index the code loads. Builders
// only create the objects, names, tags, colliders and positions the code finds, add the game's
// components and set the fields the jobs depend on; every other serialized field is filled with
// a blank by the engine stand-in, and every decision is the game code's.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        public const int MainCity = 0, Run = 1, Tutorial = 2, Cellar = 3, Dungeon = 4;

        public static void Register()
        {
            EngineLoop.RegisterScene(MainCity, "MainCity", BuildMainCity);
            EngineLoop.RegisterScene(Run, "Game", BuildRun);
            EngineLoop.RegisterScene(Tutorial, "Teaching", BuildTutorial);
            EngineLoop.RegisterScene(Cellar, "Model_Type1", BuildCellar);
            EngineLoop.RegisterScene(Dungeon, "DiXiaShi", BuildDungeon);
            EngineLoop.RegisterScene(Lobby, "Online", BuildLobby);
        }

        static void Camera() => Obj("Main Camera", null, typeof(UnityEngine.Camera)).tag = "MainCamera";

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
        /// <summary>A box collider of that size, a trigger unless told otherwise.</summary>
        static GameObject Box(GameObject go, float w, float h, bool trigger = true)
        {
            var box = go.AddComponent<BoxCollider2D>();
            box.size = new Vector2(w, h);
            box.isTrigger = trigger;
            return go;
        }
    }
}
