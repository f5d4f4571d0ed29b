// Stand-in for Unity's 2D physics: colliders as simple shapes (box, circle, polygon as its bounds,
// rotation ignored), overlap and ray queries, trigger and collision messages each fixed step,
// Rigidbody2D velocity and forces that move the body, and solid bodies: each fixed step a dynamic
// body's solid collider is pushed out of each solid collider without a dynamic body, along the
// shorter way (both as their bounds).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask m) => m.value;
        public static implicit operator LayerMask(int v) => new LayerMask { value = v };
        /// <summary>Unity's built-in layers, then the project's layers the code numbers (Bow_Move: 8 walls, 9 enemies).</summary>
        static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Wall", "Enemy" };
        /// <summary>
        /// An unknown name is added as a new layer and its number is returned, so GetMask sets a
        /// bit for it; Unity's NameToLayer returns -1 for a name that has no layer.
        /// </summary>
        public static int NameToLayer(string name)
        {
            int i = names.IndexOf(name);
            if (i >= 0) return i;
            names.Add(name);
            return names.Count - 1;
        }
        public static string LayerToName(int layer) => layer < names.Count ? names[layer] : "";
        public static int GetMask(params string[] layerNames) => layerNames.Aggregate(0, (m, n) => m | 1 << NameToLayer(n));
    }

    public enum RigidbodyType2D { Dynamic, Kinematic, Static }
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        /// <summary>
        /// gravityScale and angularVelocity are stored but never read by Step, so bodies neither
        /// fall nor turn; Unity pulls a dynamic body down by gravity times gravityScale and rotates
        /// it by angularVelocity.
        /// </summary>
        public float gravityScale = 1, mass = 1, drag, angularVelocity;
        public RigidbodyType2D bodyType;
        public bool isKinematic { get => bodyType == RigidbodyType2D.Kinematic; set => bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; }
        public bool simulated = true;
        public Vector2 position { get => transform.position; set => transform.position = value; }
        public void AddForce(Vector2 force) => AddForce(force, ForceMode2D.Force);
        public void AddForce(Vector2 force, ForceMode2D mode) => velocity += mode == ForceMode2D.Impulse ? force / mass : force / mass * Time.fixedDeltaTime;
        /// <summary>
        /// The body jumps to the new position at once, keeping its z; Unity's MovePosition moves it
        /// during the next physics step.
        /// </summary>
        public void MovePosition(Vector2 p) => transform.position = new Vector3(p.x, p.y, transform.position.z);
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        public Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>();
        internal Vector2 Center { get { var p = transform.position; var s = transform.lossyScale; return new Vector2(p.x + offset.x * s.x, p.y + offset.y * s.y); } }
        internal abstract Vector2 Half { get; }
        internal virtual bool IsCircle => false;
        internal float Radius => Half.x;
        public Bounds bounds => new Bounds(Center, new Vector3(Half.x * 2, Half.y * 2, 0));
        public bool OverlapPoint(Vector2 p) => Physics2D.Overlaps(this, p, 0, false);
    }
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        internal override Vector2 Half { get { var s = transform.lossyScale; return new Vector2(Mathf.Abs(size.x * s.x) / 2, Mathf.Abs(size.y * s.y) / 2); } }
    }
    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override bool IsCircle => true;
        internal override Vector2 Half { get { var s = transform.lossyScale; float r = radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y)); return new Vector2(r, r); } }
    }
    /// <summary>
    /// A capsule is handled as a plain box of its size and counts as a BoxCollider2D in type
    /// checks; in Unity it has rounded ends and is a separate Collider2D type.
    /// </summary>
    public class CapsuleCollider2D : BoxCollider2D { }
    public class PolygonCollider2D : Collider2D
    {
        public Vector2[] points = { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, 0.5f) };
        internal override Vector2 Half
        {
            get
            {
                var s = transform.lossyScale;
                float w = points.Max(p => p.x) - points.Min(p => p.x), h = points.Max(p => p.y) - points.Min(p => p.y);
                return new Vector2(Mathf.Abs(w * s.x) / 2, Mathf.Abs(h * s.y) / 2);
            }
        }
    }
    /// <summary>
    /// Step never reads joints, so bodies linked by a hinge move independently; in Unity the hinge
    /// holds them together and can drive a motor.
    /// </summary>
    public class HingeJoint2D : Behaviour
    {
        public Rigidbody2D connectedBody;
        public bool useMotor, useLimits;
        public JointMotor2D motor;
    }
    public struct JointMotor2D { public float motorSpeed, maxMotorTorque; }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public Collider2D otherCollider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
        public Rigidbody2D rigidbody => collider.attachedRigidbody;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Vector2 point { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform => collider?.transform;
        public static implicit operator bool(RaycastHit2D h) => h.collider != null;
    }

    public static class Physics2D
    {
        public static bool queriesHitTriggers = true;
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        internal static void Reset() => touching.Clear();

        static IEnumerable<Collider2D> Colliders(int mask) =>
            EngineLoop.FindAll(typeof(Collider2D), false).Cast<Collider2D>()
                .Where(c => c.enabled && (mask & (1 << c.gameObject.layer)) != 0 && (queriesHitTriggers || !c.isTrigger));

        internal static bool Overlaps(Collider2D c, Vector2 p, float r, bool box, Vector2 boxHalf = default)
        {
            Vector2 center = c.Center, half = c.Half;
            if (box)
            {
                if (c.IsCircle) return CircleBox(center, c.Radius, p, boxHalf);
                return Mathf.Abs(center.x - p.x) <= half.x + boxHalf.x && Mathf.Abs(center.y - p.y) <= half.y + boxHalf.y;
            }
            if (c.IsCircle) return (center - p).magnitude <= c.Radius + r;
            return CircleBox(p, r, center, half);
        }
        static bool CircleBox(Vector2 cc, float r, Vector2 bc, Vector2 half)
        {
            float dx = Mathf.Max(Mathf.Abs(cc.x - bc.x) - half.x, 0), dy = Mathf.Max(Mathf.Abs(cc.y - bc.y) - half.y, 0);
            return dx * dx + dy * dy <= r * r;
        }
        static bool Overlaps(Collider2D a, Collider2D b)
        {
            if (a.IsCircle) return Overlaps(b, a.Center, a.Radius, false);
            return Overlaps(b, a.Center, 0, true, a.Half);
        }

        public static Collider2D OverlapCircle(Vector2 point, float radius) => OverlapCircle(point, radius, -1);
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) => OverlapCircleAll(point, radius, layerMask).FirstOrDefault();
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius) => OverlapCircleAll(point, radius, -1);
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask) =>
            Colliders(layerMask).Where(c => Overlaps(c, point, radius, false)).ToArray();
        /// <summary>
        /// angle is ignored, so the box is always axis-aligned; Unity rotates the box by it.
        /// </summary>
        public static Collider2D[] OverlapBoxAll(Vector2 point, Vector2 size, float angle, int layerMask = -1) =>
            Colliders(layerMask).Where(c => Overlaps(c, point, 0, true, size / 2)).ToArray();

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = -1)
        {
            var d = direction.normalized;
            RaycastHit2D best = default;
            float bestT = float.PositiveInfinity;
            foreach (var c in Colliders(layerMask))
            {
                float t = c.IsCircle ? RayCircle(origin, d, c.Center, c.Radius) : RayBox(origin, d, c.Center, c.Half);
                if (t >= 0 && t <= distance && t < bestT) { bestT = t; best = new RaycastHit2D { collider = c, point = origin + d * t, distance = t }; }
            }
            return best;
        }
        static float RayCircle(Vector2 o, Vector2 d, Vector2 c, float r)
        {
            Vector2 m = o - c;
            float b = m.x * d.x + m.y * d.y, k = m.sqrMagnitude - r * r;
            if (k <= 0) return 0;
            float disc = b * b - k;
            if (b > 0 || disc < 0) return -1;
            return -b - MathF.Sqrt(disc);
        }
        static float RayBox(Vector2 o, Vector2 d, Vector2 c, Vector2 h)
        {
            float tmin = 0, tmax = float.PositiveInfinity;
            for (int i = 0; i < 2; i++)
            {
                float oi = i == 0 ? o.x : o.y, di = i == 0 ? d.x : d.y, lo = (i == 0 ? c.x - h.x : c.y - h.y), hi = (i == 0 ? c.x + h.x : c.y + h.y);
                if (Mathf.Abs(di) < 1e-8f) { if (oi < lo || oi > hi) return -1; continue; }
                float t1 = (lo - oi) / di, t2 = (hi - oi) / di;
                if (t1 > t2) (t1, t2) = (t2, t1);
                tmin = Mathf.Max(tmin, t1); tmax = Mathf.Min(tmax, t2);
                if (tmin > tmax) return -1;
            }
            return tmin;
        }

        /// <summary>One fixed step: bodies move by their velocity (slowed by their drag), dynamic ones are pushed out of solids, then overlaps are compared with the last step.</summary>
        internal static void Step()
        {
            foreach (var rb in EngineLoop.FindAll(typeof(Rigidbody2D), false).Cast<Rigidbody2D>())
                if (rb.simulated && rb.bodyType != RigidbodyType2D.Static && rb.velocity.sqrMagnitude > 0)
                {
                    rb.velocity *= 1 / (1 + rb.drag * Time.fixedDeltaTime);
                    rb.transform.position += (Vector3)(rb.velocity * Time.fixedDeltaTime);
                }
            var cols = EngineLoop.FindAll(typeof(Collider2D), false).Cast<Collider2D>().Where(c => c.enabled).ToList();
            static bool Dynamic(Rigidbody2D r) => r != null && r.simulated && r.bodyType == RigidbodyType2D.Dynamic;
            foreach (var a in cols.Where(c => !c.isTrigger && Dynamic(c.attachedRigidbody)))
                foreach (var b in cols.Where(c => !c.isTrigger && !Dynamic(c.attachedRigidbody)))
                {
                    Vector2 d = a.Center - b.Center;
                    float ox = a.Half.x + b.Half.x - Mathf.Abs(d.x), oy = a.Half.y + b.Half.y - Mathf.Abs(d.y);
                    if (ox <= 0 || oy <= 0) continue;
                    a.attachedRigidbody.transform.position += ox < oy ? new Vector3(d.x < 0 ? -ox : ox, 0, 0) : new Vector3(0, d.y < 0 ? -oy : oy, 0);
                }
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider2D a = cols[i], b = cols[j];
                    if (a.gameObject == b.gameObject) continue;
                    Rigidbody2D ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if (ra == null && rb == null || ra != null && ra == rb) continue;
                    if (Overlaps(a, b)) now.Add(a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a));
                }
            foreach (var p in now) if (!touching.Contains(p)) Send(p, "Enter");
            foreach (var p in now) if (touching.Contains(p)) Send(p, "Stay");
            foreach (var p in touching) if (!now.Contains(p)) Send(p, "Exit");
            touching = now;
        }
        static void Send((Collider2D a, Collider2D b) p, string phase)
        {
            bool trigger = p.a.isTrigger || p.b.isTrigger;
            Deliver(p.a, p.b, trigger, phase);
            Deliver(p.b, p.a, trigger, phase);
        }
        static void Deliver(Collider2D self, Collider2D other, bool trigger, string phase)
        {
            if (self.destroyed || other.destroyed) return;
            if (trigger) EngineLoop.SendToObject(self.gameObject, "OnTrigger" + phase + "2D", other);
            else EngineLoop.SendToObject(self.gameObject, "OnCollision" + phase + "2D", new Collision2D { collider = other, otherCollider = self });
        }
    }
}
