// Stand-in for Unity's rendering and animation components. Nothing is drawn: renderers keep
// sprite, colour and alpha so jobs can read them. Animator keeps its parameters; a builder may name,
// per animator, the method that a trigger or bool calls after a delay, or (parameter "") that its default clip calls
// each time the object turns active (clip data a scene would hold).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
        public string sortingLayerName = "Default";
        public Material material = new Material();
        public Material sharedMaterial { get => material; set => material = value; }
        public bool isVisible => enabled && gameObject.activeInHierarchy;
    }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX, flipY;
    }
    public class LineRenderer : Renderer
    {
        public int positionCount;
        public void SetPosition(int index, Vector3 position) { }
    }
    public class TrailRenderer : Renderer { }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public bool orthographic = true;
        public Color backgroundColor;
        public static Camera main => EngineLoop.FindAll(typeof(Camera), false).Cast<Camera>().OrderBy(c => c.tag == "MainCamera" ? 0 : 1).FirstOrDefault();
        float Unit => Screen.height / (2 * orthographicSize);
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3((p.x - c.x) * Unit + Screen.width / 2f, (p.y - c.y) * Unit + Screen.height / 2f, p.z - c.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            var c = transform.position;
            return new Vector3((s.x - Screen.width / 2f) / Unit + c.x, (s.y - Screen.height / 2f) / Unit + c.y, s.z + c.z);
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        [NonSerialized] internal Vector3 shapeRotation;
        public ShapeModule shape => new ShapeModule { system = this };
        /// <summary>A handle: setting a value sets it on the particle system.</summary>
        public struct ShapeModule
        {
            internal ParticleSystem system;
            public Vector3 rotation { get => system.shapeRotation; set => system.shapeRotation = value; }
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool mute, loop;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip c) { }
    }

    public class Animator : Behaviour
    {
        internal static readonly List<(Animator a, float due, string method)> all = new List<(Animator, float, string)>();
        [NonSerialized] readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        /// <summary>Stand-in clip data: parameter name -> (delay, method sent like SendMessage).</summary>
        public List<AnimationEventData> events = new List<AnimationEventData>();
        public float speed = 1;
        public RuntimeAnimatorController runtimeAnimatorController;
        /// <summary>Stand-in: names the method that setting a trigger (or a bool to true) calls after a delay.</summary>
        public void AddEvent(string parameter, float delay, string method) => events.Add(new AnimationEventData { parameter = parameter, delay = delay, method = method });
        public string LastState { get; private set; }

        void Fire(string name)
        {
            LastState = name;
            foreach (var e in events.Where(e => e.parameter == name)) all.Add((this, Time.time + e.delay, e.method));
        }
        public void SetBool(string name, bool value)
        {
            bool was = GetBool(name);
            parameters[name] = value;
            if (value && !was) Fire(name);
        }
        public void SetTrigger(string name) { parameters[name] = true; Fire(name); }
        public void ResetTrigger(string name) => parameters[name] = false;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && v is bool b && b;
        public int GetInteger(string name) => parameters.TryGetValue(name, out var v) && v is int i ? i : 0;
        public float GetFloat(string name) => parameters.TryGetValue(name, out var v) && v is float f ? f : 0;
        public void Play(string stateName) => Fire(stateName);
        public void Play(string stateName, int layer) => Fire(stateName);

        /// <summary>Stand-in: events named "" belong to the default state's clip, which plays each time the object turns active.</summary>
        [NonSerialized] bool playing;
        internal static void StepAll()
        {
            foreach (var a in EngineLoop.FindAll(typeof(Animator), true).Cast<Animator>().Where(a => a.events.Any(e => e.parameter == "")))
            {
                bool live = a.enabled && a.gameObject.activeInHierarchy;
                if (live && !a.playing) a.Fire("");
                a.playing = live;
            }
            foreach (var e in all.ToArray())
            {
                if (e.a.destroyed) { all.Remove(e); continue; }
                if (e.due > Time.time + 1e-5f) continue;
                all.Remove(e);
                if (e.a.gameObject.activeInHierarchy && e.a.enabled) e.a.gameObject.SendMessage(e.method, null, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
    [Serializable]
    public class AnimationEventData
    {
        public string parameter, method;
        public float delay;
    }
}
