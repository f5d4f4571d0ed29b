// Stand-in for UnityEngine.Transform and RectTransform: the hierarchy and local/world values.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        internal Transform parentT;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        internal void CopyFrom(Transform t)
        {
            gameObject = t.gameObject; parentT = t.parentT;
            localPosition = t.localPosition; localRotation = t.localRotation; localScale = t.localScale;
            children.AddRange(t.children);
            foreach (var c in children) c.parentT = this;
            if (parentT != null) parentT.children[parentT.children.IndexOf(t)] = this;
        }

        public Transform parent
        {
            get => parentT;
            set => SetParent(value, true);
        }
        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentT) return;
            Vector3 pos = position; Quaternion rot = rotation; Vector3 scale = lossyScale;
            var before = EngineLoop.Snapshot(gameObject);
            if (parentT != null) parentT.children.Remove(this);
            else EngineLoop.roots.Remove(gameObject);
            parentT = p;
            if (p != null) p.children.Add(this);
            else if (gameObject.inScene) EngineLoop.roots.Add(gameObject);
            if (p != null && p.gameObject.inScene != gameObject.inScene) EngineLoop.SetInScene(gameObject, p.gameObject.inScene);
            if (worldPositionStays)
            {
                position = pos; rotation = rot;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            EngineLoop.ActiveChanged(gameObject, before);
        }
        static float Div(float a, float b) => b == 0 ? a : a / b;

        public Vector3 position
        {
            get => parentT == null ? localPosition : parentT.TransformPoint(localPosition);
            set => localPosition = parentT == null ? value : parentT.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => parentT == null ? localRotation : parentT.rotation * localRotation;
            set => localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public Vector3 lossyScale => parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale);
        public Vector3 up { get => rotation * Vector3.up; set => rotation = FromTo(Vector3.up, value); }
        public Vector3 right { get => rotation * Vector3.right; set => rotation = FromTo(Vector3.right, value); }
        public Vector3 forward => rotation * Vector3.forward;
        /// <summary>
        /// Only the x and y parts of both vectors count, and the result always turns about the z
        /// axis, so the up and right setters act as in 2D here; Unity's setters use a full 3D
        /// from-to rotation.
        /// </summary>
        static Quaternion FromTo(Vector3 from, Vector3 to)
        {
            float a = Mathf.Atan2(to.y, to.x) - Mathf.Atan2(from.y, from.x);
            return Quaternion.AngleAxis(a * Mathf.Rad2Deg, Vector3.forward);
        }

        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 v = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
            return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
        }
        public Vector3 TransformDirection(Vector3 d) => rotation * d;

        public void Translate(Vector3 t) => Translate(t, Space.Self);
        public void Translate(Vector3 t, Space relativeTo) => position += relativeTo == Space.World ? t : rotation * t;
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
        public void Rotate(Vector3 euler) => Rotate(euler, Space.Self);
        public void Rotate(Vector3 euler, Space relativeTo)
        {
            Quaternion q = Quaternion.Euler(euler);
            if (relativeTo == Space.Self) localRotation = localRotation * q; else rotation = q * rotation;
        }
        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
        /// <summary>
        /// LookAt has an empty body in this stub, so the transform keeps its rotation; Unity's
        /// LookAt turns the transform so its forward axis points at the target.
        /// </summary>
        public void LookAt(Transform target) { }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Transform root { get { var t = this; while (t.parentT != null) t = t.parentT; return t; } }
        public Transform Find(string n)
        {
            Transform cur = this;
            foreach (var part in n.Split('/'))
            {
                cur = cur.children.FirstOrDefault(c => c.name == part && !c.gameObject.destroyed);
                if (cur == null) return null;
            }
            return cur;
        }
        public Transform FindChild(string n) => Find(n);
        public bool IsChildOf(Transform p) { for (var t = this; t != null; t = t.parentT) if (t == p) return true; return false; }
        public int GetSiblingIndex() => parentT == null ? EngineLoop.roots.IndexOf(gameObject) : parentT.children.IndexOf(this);
        List<Transform> Siblings() => parentT?.children;
        /// <summary>
        /// A transform with no parent is left where it is by these three methods in this stub,
        /// while Unity also reorders root objects.
        /// </summary>
        public void SetSiblingIndex(int i) { var s = Siblings(); if (s == null) return; s.Remove(this); s.Insert(Mathf.Clamp(i, 0, s.Count), this); }
        public void SetAsLastSibling() { var s = Siblings(); if (s == null) return; s.Remove(this); s.Add(this); }
        public void SetAsFirstSibling() { var s = Siblings(); if (s == null) return; s.Remove(this); s.Insert(0, this); }
        public void DetachChildren() { foreach (var c in children.ToArray()) c.SetParent(null); }
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100, 100);
        public Vector2 anchorMin = new Vector2(0.5f, 0.5f), anchorMax = new Vector2(0.5f, 0.5f), pivot = new Vector2(0.5f, 0.5f);
        public Vector2 anchoredPosition
        {
            get => new Vector2(localPosition.x, localPosition.y);
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
        public Vector2 offsetMin, offsetMax;
        /// <summary>
        /// Built from sizeDelta and pivot alone, with the anchors ignored; in Unity a rectangle
        /// with spread anchors also takes in the parent's size between anchorMin and anchorMax, and
        /// SetSizeWithCurrentAnchors below likewise just writes sizeDelta.
        /// </summary>
        public Rect rect => new Rect(-sizeDelta.x * pivot.x, -sizeDelta.y * pivot.y, sizeDelta.x, sizeDelta.y);
        public void SetSizeWithCurrentAnchors(RectTransform.Axis axis, float size)
        {
            if (axis == Axis.Horizontal) sizeDelta.x = size; else sizeDelta.y = size;
        }
        public enum Axis { Horizontal, Vertical }
    }
}
