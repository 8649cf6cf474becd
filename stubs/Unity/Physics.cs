// Stand-in for the Unity engine (no registry serves it): 2D colliders in world space, trigger
// enter, stay and exit as objects move, raycasts and overlap tests with layer masks.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Every shape here is centred on its transform, because unlike Unity's colliders none of these
    /// has an offset.
    /// </summary>
    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;

        /// <summary>The shape in world space: a polygon, or a circle when radius is set.</summary>
        internal abstract Vector2[] WorldPolygon(out Vector2 center, out float radius);

        internal bool Active => enabled && gameObject.activeInHierarchy && !destroyed;
        internal override void EngineDisable() => Physics2D.Exit(this);

        public Bounds bounds
        {
            get
            {
                var poly = WorldPolygon(out var c, out var r);
                if (poly == null) return new Bounds(c, new Vector3(r * 2, r * 2, 0));
                var b = new Bounds(poly[0], Vector3.zero);
                foreach (var p in poly) b.Encapsulate(p);
                b.center = new Vector3(b.center.x, b.center.y, transform.position.z);
                return b;
            }
        }

        public bool OverlapPoint(Vector2 p)
        {
            var poly = WorldPolygon(out var c, out var r);
            return poly == null ? (p - c).sqrMagnitude <= r * r : Geometry.Inside(poly, p);
        }

        public bool IsTouching(Collider2D other) => other != null && Active && other.Active && Geometry.Overlap(this, other);

    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2[] WorldPolygon(out Vector2 center, out float radius)
        {
            radius = 0;
            var h = size / 2;
            var pts = new[] { new Vector2(-h.x, -h.y), new Vector2(h.x, -h.y), new Vector2(h.x, h.y), new Vector2(-h.x, h.y) }
                .Select(p => (Vector2)transform.TransformPoint(p)).ToArray();
            center = transform.position;
            return pts;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override Vector2[] WorldPolygon(out Vector2 center, out float r)
        {
            center = transform.position;
            var s = transform.lossyScale;
            r = radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
            return null;
        }
    }

    public class PolygonCollider2D : Collider2D
    {
        public Vector2[] points = { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f), new Vector2(0.5f, 0.5f), new Vector2(-0.5f, 0.5f) };
        internal override Vector2[] WorldPolygon(out Vector2 center, out float radius)
        {
            radius = 0;
            center = transform.position;
            return points.Select(p => (Vector2)transform.TransformPoint(p)).ToArray();
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public float distance { get; internal set; }
    }

    public static class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        static IEnumerable<Collider2D> All(int mask) =>
            Engine.AllSceneObjects<Collider2D>(false).Where(c => c.Active && (mask & (1 << c.gameObject.layer)) != 0);

        /// <summary>On every layer: nothing here is on the layer that Unity's raycasts skip.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => RaycastAll(origin, direction, float.PositiveInfinity, ~0).FirstOrDefault();

        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var hits = new List<RaycastHit2D>();
            foreach (var c in All(layerMask))
            {
                float d = Geometry.RayHit(c, origin, direction, distance);
                if (d >= 0) hits.Add(new RaycastHit2D { collider = c, distance = d });
            }
            return hits.OrderBy(h => h.distance).ToArray();
        }

        internal static void Reset() => contacts.Clear();

        /// <summary>A collider disabled, deactivated or destroyed ends its contacts at once with OnTriggerExit2D (Unity's Physics2D.callbacksOnDisable).</summary>
        internal static void Exit(Collider2D c)
        {
            foreach (var k in contacts.Where(k => k.Item1 == c || k.Item2 == c).ToList()) { contacts.Remove(k); Notify(k, "OnTriggerExit2D"); }
        }

        /// <summary>Sends OnTriggerEnter2D, Stay and Exit to both objects for each pair that starts, keeps or stops touching.</summary>
        internal static void Step()
        {
            var cols = Engine.AllSceneObjects<Collider2D>(false).Where(c => c.Active).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    var a = cols[i]; var b = cols[j];
                    // Any pair that includes a trigger gets messages here, with no Rigidbody2D
                    // needed and no check of the layer collision matrix, whereas Unity sends
                    // trigger messages only when one of the two has a Rigidbody2D and their layers
                    // are allowed to collide.
                    if (!a.isTrigger && !b.isTrigger) continue;
                    if (a.gameObject == b.gameObject) continue;
                    Bounds ba = a.bounds, bb = b.bounds; // 2D contacts ignore z
                    if (ba.min.x > bb.max.x || bb.min.x > ba.max.x || ba.min.y > bb.max.y || bb.min.y > ba.max.y) continue;
                    if (Geometry.Overlap(a, b)) now.Add(Key(a, b));
                }
            foreach (var k in contacts.ToList())
                if (!now.Contains(k)) Notify(k, "OnTriggerExit2D");
            foreach (var k in now)
                Notify(k, contacts.Contains(k) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
            contacts = now;
        }

        static (Collider2D, Collider2D) Key(Collider2D a, Collider2D b) => a.instanceId < b.instanceId ? (a, b) : (b, a);

        static void Notify((Collider2D a, Collider2D b) k, string message)
        {
            if (k.a.destroyed || k.b.destroyed) return;
            Engine.SendToObject(k.a.gameObject, message, k.b);
            if (k.b.destroyed || k.a.destroyed) return;
            Engine.SendToObject(k.b.gameObject, message, k.a);
        }
    }

    internal static class Geometry
    {
        public static bool Inside(Vector2[] poly, Vector2 p)
        {
            bool inside = false;
            for (int i = 0, j = poly.Length - 1; i < poly.Length; j = i++)
                if ((poly[i].y > p.y) != (poly[j].y > p.y) &&
                    p.x < (poly[j].x - poly[i].x) * (p.y - poly[i].y) / (poly[j].y - poly[i].y) + poly[i].x)
                    inside = !inside;
            return inside || OnEdge(poly, p);
        }

        static bool OnEdge(Vector2[] poly, Vector2 p)
        {
            for (int i = 0, j = poly.Length - 1; i < poly.Length; j = i++)
                if (SegmentDistance(p, poly[j], poly[i]) < 1e-5f) return true;
            return false;
        }

        static float SegmentDistance(Vector2 p, Vector2 a, Vector2 b)
        {
            var ab = b - a;
            float t = ab.sqrMagnitude == 0 ? 0 : Math.Clamp(Vector2.Dot(p - a, ab) / ab.sqrMagnitude, 0, 1);
            return (a + ab * t - p).magnitude;
        }

        static bool SegmentsCross(Vector2 a, Vector2 b, Vector2 c, Vector2 d, out float t)
        {
            t = 0;
            var r = b - a; var s = d - c;
            float den = r.x * s.y - r.y * s.x;
            if (Math.Abs(den) < 1e-9f) return false;
            var q = c - a;
            t = (q.x * s.y - q.y * s.x) / den;
            float u = (q.x * r.y - q.y * r.x) / den;
            return t >= 0 && t <= 1 && u >= 0 && u <= 1;
        }

        public static bool Overlap(Collider2D a, Collider2D b)
        {
            var pa = a.WorldPolygon(out var ca, out var ra);
            var pb = b.WorldPolygon(out var cb, out var rb);
            if (pa == null && pb == null) return (ca - cb).magnitude <= ra + rb;
            if (pa == null) return CirclePoly(ca, ra, pb);
            if (pb == null) return CirclePoly(cb, rb, pa);
            if (pa.Any(p => Inside(pb, p)) || pb.Any(p => Inside(pa, p))) return true;
            for (int i = 0, j = pa.Length - 1; i < pa.Length; j = i++)
                for (int k = 0, l = pb.Length - 1; k < pb.Length; l = k++)
                    if (SegmentsCross(pa[j], pa[i], pb[l], pb[k], out _)) return true;
            return false;
        }

        static bool CirclePoly(Vector2 c, float r, Vector2[] poly)
        {
            if (Inside(poly, c)) return true;
            for (int i = 0, j = poly.Length - 1; i < poly.Length; j = i++)
                if (SegmentDistance(c, poly[j], poly[i]) <= r) return true;
            return false;
        }

        /// <summary>Distance along the ray to the collider, 0 when the ray starts inside it, -1 for a miss.</summary>
        public static float RayHit(Collider2D col, Vector2 o, Vector2 dir, float max)
        {
            if (col.OverlapPoint(o)) return 0;
            if (dir.sqrMagnitude < 1e-12f) return -1;
            dir = dir.normalized;
            // An infinite ray stops after a million units in this stub, so colliders farther away
            // are missed, unlike Unity, where the ray has no end.
            float len = float.IsInfinity(max) ? 1e6f : max;
            var end = o + dir * len;
            var poly = col.WorldPolygon(out var c, out var r);
            float best = -1;
            if (poly == null)
            {
                var f = o - c;
                float bq = Vector2.Dot(f, dir), cq = f.sqrMagnitude - r * r, disc = bq * bq - cq;
                if (disc < 0) return -1;
                float t = -bq - (float)Math.Sqrt(disc);
                if (t < 0 || t > len) return -1;
                best = t;
            }
            else
            {
                for (int i = 0, j = poly.Length - 1; i < poly.Length; j = i++)
                    if (SegmentsCross(o, end, poly[j], poly[i], out float t) && (best < 0 || t * len < best)) best = t * len;
            }
            return best;
        }
    }
}
