// Stand-in for UnityEngine's physics: box colliders, rigidbodies, raycasts, and trigger entry when a
// rigidbody's collider comes to overlap a trigger collider.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
    }

    public class Collider : Component
    {
        bool isEnabled = true;

        public bool isTrigger;

        public bool enabled { get { return isEnabled; } set { isEnabled = value; } }

        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }

        internal bool Live { get { return isEnabled && !destroyed && !gameObject.isAsset && gameObject.activeInHierarchy; } }

        internal virtual bool Intersect(Ray ray, out float distance, out Vector3 point)
        {
            distance = 0;
            point = Vector3.zero;
            return false;
        }

        internal virtual bool Overlaps(Collider other) { return false; }

        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float distance;
            Vector3 point;
            if (!Live || !Intersect(ray, out distance, out point) || distance > maxDistance) return false;
            hitInfo = new RaycastHit { collider = this, distance = distance, point = point };
            return true;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        internal override bool Intersect(Ray ray, out float distance, out Vector3 point)
        {
            distance = 0;
            point = Vector3.zero;
            Vector3 o = transform.InverseTransformPoint(ray.origin) - center;
            Vector3 d = transform.InverseTransformPoint(ray.origin + ray.direction) - center - o;
            float tMin = float.MinValue, tMax = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                float half = size[i] / 2f;
                if (Math.Abs(d[i]) < 1e-8f)
                {
                    if (o[i] < -half || o[i] > half) return false;
                    continue;
                }
                float t1 = (-half - o[i]) / d[i], t2 = (half - o[i]) / d[i];
                tMin = Math.Max(tMin, Math.Min(t1, t2));
                tMax = Math.Min(tMax, Math.Max(t1, t2));
                if (tMin > tMax) return false;
            }
            // As in the engine, a ray that starts inside the box does not hit it.
            if (tMin < 0) return false;
            point = transform.TransformPoint(o + d * tMin + center);
            distance = Vector3.Distance(ray.origin, point);
            return true;
        }

        internal void Bounds(out Vector3 min, out Vector3 max)
        {
            min = Vector3.one * float.MaxValue;
            max = Vector3.one * float.MinValue;
            for (int i = 0; i < 8; i++)
            {
                Vector3 corner = center + Vector3.Scale(size / 2f, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1));
                Vector3 p = transform.TransformPoint(corner);
                for (int k = 0; k < 3; k++)
                {
                    min[k] = Math.Min(min[k], p[k]);
                    max[k] = Math.Max(max[k], p[k]);
                }
            }
        }

        internal override bool Overlaps(Collider other)
        {
            // Only two box colliders can overlap here; any other collider type never counts as
            // touching, so it never sets off OnTriggerEnter.
            if (!(other is BoxCollider box)) return false;
            Vector3 aMin, aMax, bMin, bMax;
            Bounds(out aMin, out aMax);
            box.Bounds(out bMin, out bMax);
            // The test compares world-space axis-aligned bounds built from the eight corners, so
            // two rotated boxes can count as overlapping here while Unity, which tests the boxes
            // themselves, finds no contact.
            for (int k = 0; k < 3; k++)
                if (aMax[k] < bMin[k] || bMax[k] < aMin[k]) return false;
            return true;
        }
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;

        public Vector3 position { get { return transform.position; } set { transform.position = value; } }

        /// <summary>
        /// Sets the position at once, where Unity moves the body at the next physics step.
        /// </summary>
        public void MovePosition(Vector3 position) { transform.position = position; }
    }

    public static class Physics
    {
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static IEnumerable<Collider> Colliders()
        {
            return Object.FindObjectsOfType<Collider>().Where(c => c.Live);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            bool found = false;
            foreach (Collider c in Colliders())
            {
                RaycastHit hit;
                if (c.Raycast(ray, out hit, maxDistance) && (!found || hit.distance < hitInfo.distance))
                {
                    hitInfo = hit;
                    found = true;
                }
            }
            return found;
        }

        /// <summary>Sends OnTriggerEnter to both sides when a rigidbody's collider starts to overlap a trigger.</summary>
        internal static void Step()
        {
            var colliders = Colliders().ToList();
            var triggers = colliders.Where(c => c.isTrigger).ToList();
            var moving = colliders.Where(c => c.attachedRigidbody != null).ToList();
            var now = new HashSet<(Collider, Collider)>();
            foreach (Collider body in moving)
                foreach (Collider trigger in triggers)
                    if (body != trigger && body.Overlaps(trigger)) now.Add((body, trigger));
            // Only OnTriggerEnter is sent: unlike Unity, no OnTriggerStay or OnTriggerExit goes
            // out while a pair keeps or stops overlapping.
            foreach (var pair in now.Where(p => !touching.Contains(p)).ToList())
            {
                if (pair.Item1.destroyed || pair.Item2.destroyed) continue;
                pair.Item2.gameObject.SendMessage("OnTriggerEnter", pair.Item1, SendMessageOptions.DontRequireReceiver);
                pair.Item1.gameObject.SendMessage("OnTriggerEnter", pair.Item2, SendMessageOptions.DontRequireReceiver);
            }
            touching.Clear();
            touching.UnionWith(now);
        }

        internal static void Reset() { touching.Clear(); }
    }
}
