// A running game and the typed commands a player gives it (DESIGN.md, "The start"):
// click NAME, type NAME TEXT, move X Y SECONDS, key KEY [SECONDS], drag NAME X Y, wait SECONDS, show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host
{
    public class Session
    {
        readonly TextWriter output;
        /// <summary>The stand-in server's default port (stubs/GameServer).</summary>
        public const int DefaultServerPort = 8765;

        /// <summary>Starts the game with its saves in dataFolder: registers the builders and loads scene 0,
        /// then startScene when another is asked (scene 0 is where the game loads the saved name).</summary>
        public Session(string dataFolder, TextWriter output, TextWriter log = null, int startScene = 0)
        {
            this.output = output;
            // The code names its server by fixed addresses; the proxy setting points them at the
            // stand-in server on this machine (DESIGN.md, "Servers"), never at those addresses.
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("http_proxy")))
                Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + DefaultServerPort);
            EngineLoop.Reset();
            EngineLoop.Echo = log;
            Application.SetPersistentDataPath(dataFolder);
            Scenes.Register();
            EngineLoop.LoadSceneNow(0);
            // A few frames, so that what the scene's Start methods open is there to use.
            EngineLoop.RunFrames(5);
            if (startScene != 0) { EngineLoop.LoadSceneNow(startScene); EngineLoop.RunFrames(5); }
        }

        public int SceneIndex => EngineLoop.ActiveSceneIndex;

        public void Run(string line)
        {
            var parts = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return;
            string rest = parts.Length > 1 ? parts[1] : "";
            switch (parts[0])
            {
                case "click": Click(rest); break;
                case "type": { var a = rest.Split(' ', 2); Type(a[0], a.Length > 1 ? a[1] : ""); break; }
                case "move": { var a = Floats(rest); Move(a[0], a[1], a[2]); break; }
                case "key": { var a = rest.Split(' '); Key(a[0], a.Length > 1 ? F(a[1]) : EngineLoop.Step); break; }
                case "drag": { var a = rest.Split(' '); Drag(a[0], F(a[1]), F(a[2])); break; }
                case "wait": Wait(F(rest)); break;
                case "show": output.Write(Show()); break;
                default: output.WriteLine($"unknown command: {parts[0]}"); break;
            }
        }
        static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);
        static float[] Floats(string s) => s.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(F).ToArray();

        /// <summary>The active object of that name (or path) in the running scene.</summary>
        public static GameObject Find(string name) => GameObject.Find(name);

        /// <summary>The active objects of that name; NAME#N picks the N-th of them (from 1), in the scene's order.</summary>
        static IEnumerable<GameObject> Pick(string name)
        {
            int n = 0, hash = name.LastIndexOf('#');
            if (hash > 0 && int.TryParse(name.Substring(hash + 1), out n)) name = name.Substring(0, hash);
            var all = EngineLoop.AllLive().Where(g => g.name == name);
            return n > 0 ? all.Skip(n - 1).Take(1) : all;
        }

        /// <summary>What a tap reaches: nothing under a panel shrunk to scale 0 (the raycast passes through it).</summary>
        static bool Tappable(GameObject g)
        {
            for (var t = g.transform; t != null; t = t.parent) if (t.localScale.x == 0 || t.localScale.y == 0) return false;
            return true;
        }

        /// <summary>A tap: presses the Button on NAME, or else sends the pointer down and click that its handlers take.
        /// Only what a player could tap: active, and not under a zero scale.</summary>
        public void Click(string name)
        {
            var shown = Pick(name).Where(Tappable).ToList();
            if (shown.Count == 0 && Pick(name).Any()) { output.WriteLine($"{name} is under a zero scale"); return; }
            var button = shown.Select(g => g.GetComponent<Button>()).FirstOrDefault(b => b != null);
            var target = button == null ? shown.FirstOrDefault(g => g.GetComponent<IEventSystemHandler>() != null) : null;
            if (target != null)
            {
                foreach (var h in target.GetComponents<IPointerDownHandler>()) h.OnPointerDown(new PointerEventData { pointerEnter = target });
                foreach (var h in target.GetComponents<IPointerClickHandler>()) h.OnPointerClick(new PointerEventData { pointerEnter = target });
                EngineLoop.RunFrames(1);
                return;
            }
            if (button == null) { output.WriteLine($"no active button {name}"); return; }
            if (!button.interactable || !button.enabled) { output.WriteLine($"{name} is not interactable"); return; }
            // As the event system does, an error in a handler is logged and the game goes on.
            try { button.OnPointerClick(new PointerEventData()); } catch (Exception e) { Debug.LogException(e); }
            EngineLoop.RunFrames(1);
        }

        public void Type(string name, string text)
        {
            var go = Find(name);
            InputField field = go?.GetComponent<InputField>();
            Text label = go?.GetComponent<Text>();
            if (field != null) { field.text = text; field.onEndEdit.Invoke(text); }
            else if (label != null) label.text = text;
            else { output.WriteLine($"no active text {name}"); return; }
            EngineLoop.RunFrames(1);
        }

        public void Move(float x, float y, float seconds)
        {
            foreach (var j in UnityEngine.Object.FindObjectsOfType<Joystick>()) { j.Horizontal = x; j.Vertical = y; }
            Input.SetAxes(x, y);
            EngineLoop.RunSeconds(seconds);
            foreach (var j in UnityEngine.Object.FindObjectsOfType<Joystick>()) { j.Horizontal = 0; j.Vertical = 0; }
            Input.SetAxes(0, 0);
            EngineLoop.RunFrames(1);
        }

        public void Key(string key, float seconds)
        {
            if (!Enum.TryParse(key, true, out KeyCode code)) { output.WriteLine($"unknown key {key}"); return; }
            int frames = Math.Max(1, (int)Math.Ceiling(seconds / EngineLoop.Step - 1e-4));
            Input.HoldKey(code, frames);
            EngineLoop.RunFrames(frames + 1);
        }

        public void Drag(string name, float x, float y)
        {
            var go = Pick(name).FirstOrDefault() ?? Find(name);
            if (go == null) { output.WriteLine($"no active object {name}"); return; }
            var start = Camera.main != null ? (Vector2)go.transform.position : Vector2.zero;
            var data = new PointerEventData { position = start, pressPosition = start, pointerDrag = go };
            // A drag starts with a press; as the event system does, only enabled handlers get the drag,
            // and an error in a handler is logged and the game goes on.
            foreach (var h in go.GetComponents<IPointerDownHandler>()) Send(() => h.OnPointerDown(data));
            EngineLoop.RunFrames(1);
            foreach (var h in go.GetComponents<IBeginDragHandler>().Where(On)) Send(() => h.OnBeginDrag(data));
            EngineLoop.RunFrames(1);
            data.delta = new Vector2(x, y) - data.position;
            data.position = new Vector2(x, y);
            foreach (var h in go.GetComponents<IDragHandler>().Where(On)) Send(() => h.OnDrag(data));
            EngineLoop.RunFrames(1);
            foreach (var h in go.GetComponents<IEndDragHandler>().Where(On)) Send(() => h.OnEndDrag(data));
            EngineLoop.RunFrames(1);
        }

        static void Send(Action handler) { try { handler(); } catch (Exception e) { Debug.LogException(e); } }

        static bool On(object handler) => !(handler is Behaviour b) || b.enabled;

        public void Wait(float seconds) => EngineLoop.RunSeconds(seconds);

        /// <summary>The scene index and every active object that carries text: path and text.</summary>
        public string Show()
        {
            var sb = new System.Text.StringBuilder();
            sb.AppendLine($"scene {EngineLoop.ActiveSceneIndex}");
            foreach (var go in EngineLoop.AllLive())
            {
                var t = go.GetComponent<Text>();
                if (t != null && t.enabled && !string.IsNullOrEmpty(t.text)) sb.AppendLine($"{Path(go)}: {t.text}");
            }
            return sb.ToString();
        }
        static string Path(GameObject go) => go.transform.parent == null ? go.name : Path(go.transform.parent.gameObject) + "/" + go.name;

        /// <summary>The text shown on the active object of that name, or null.</summary>
        public static string TextOf(string name) => Find(name)?.GetComponent<Text>()?.text;
    }
}
