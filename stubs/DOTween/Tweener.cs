// Stand-in for DOTween (DG.Tweening): the tween object the DO... shortcuts return, and the runner
// that advances every live tween once per engine frame (UnityEngine.EngineLoop.OnFrame) by the
// scaled frame time (Time.deltaTime), with DOTween's default ease (OutQuad). The start value is
// read on the tween's first frame; the end value is set exactly on its last frame, then the
// OnComplete callback runs once. A duration of 0 completes on the next frame. A tween whose
// target has been destroyed, or that DOKill stopped, stops silently (no OnComplete).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum RotateMode { Fast }

    public class Tweener
    {
        static readonly List<Tweener> live = new List<Tweener>();

        readonly UnityEngine.Object target;
        readonly float duration;
        readonly Func<Action<float>> begin;   // reads the start value, returns the setter for t in [0,1]
        Action<float> apply;
        float elapsed;
        TweenCallback onComplete;
        bool killed;

        internal Tweener(UnityEngine.Object target, float duration, Func<Action<float>> begin)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
            live.Add(this);
            // Re-hooked on every new tween: idempotent, and survives EngineLoop.Reset clearing OnFrame.
            EngineLoop.OnFrame -= Tick;
            EngineLoop.OnFrame += Tick;
        }

        public Tweener OnComplete(TweenCallback action) { onComplete = action; return this; }

        /// <summary>Stops every live tween of target where it is, without OnComplete; returns how many.</summary>
        internal static int Kill(UnityEngine.Object target)
        {
            int n = 0;
            foreach (var t in live.ToArray())
                if (ReferenceEquals(t.target, target)) { t.killed = true; live.Remove(t); n++; }
            return n;
        }

        static void Tick()
        {
            float dt = Time.deltaTime;
            foreach (var t in live.ToArray())   // tweens made by callbacks start next frame
                if (!t.Step(dt)) live.Remove(t);
        }

        /// <summary>Advances by dt; false when the tween is over.</summary>
        bool Step(float dt)
        {
            if (killed || target == null) return false;   // killed, or destroyed (or never there): stop silently
            bool done;
            try
            {
                if (apply == null) apply = begin();
                elapsed += dt;
                done = duration <= 0 || elapsed >= duration;
                float t = done ? 1f : elapsed / duration;
                apply(done ? 1f : 1f - (1f - t) * (1f - t));   // OutQuad
            }
            catch (Exception e) { Debug.LogError("DOTween: tween stopped: " + e); return false; }
            if (!done) return true;
            live.Remove(this);
            try { onComplete?.Invoke(); }
            catch (Exception e) { Debug.LogError(e.ToString()); }
            return false;
        }

        internal static float Lerp(float a, float b, float t) => a + (b - a) * t;
        internal static Color Lerp(Color a, Color b, float t) =>
            new Color(Lerp(a.r, b.r, t), Lerp(a.g, b.g, t), Lerp(a.b, b.b, t), Lerp(a.a, b.a, t));
        internal static Vector3 Lerp(Vector3 a, Vector3 b, float t, bool snap)
        {
            var v = new Vector3(Lerp(a.x, b.x, t), Lerp(a.y, b.y, t), Lerp(a.z, b.z, t));
            return snap ? new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z)) : v;
        }
        /// <summary>Euler angles turned the short way round (RotateMode.Fast).</summary>
        internal static Vector3 LerpAngles(Vector3 a, Vector3 b, float t) =>
            new Vector3(a.x + Delta(a.x, b.x) * t, a.y + Delta(a.y, b.y) * t, a.z + Delta(a.z, b.z) * t);
        static float Delta(float from, float to)
        {
            float d = (to - from) % 360f;
            if (d > 180f) d -= 360f;
            if (d <= -180f) d += 360f;
            return d;
        }
    }
}
