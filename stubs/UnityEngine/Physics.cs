// Stand-in for the Unity engine: a plain physics. Rigidbodies move by their velocity each fixed
// step; Box and Sphere colliders are axis-aligned bounds at their object; triggers report enter
// and exit, solid colliders block and report OnCollisionEnter; Raycast against enabled colliders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// No gravity, mass or drag act here, so a body moves only by its set velocity, while Unity's
    /// Rigidbody falls under gravity by default.
    /// </summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
    }

    public class Collider : Behaviour
    {
        public bool isTrigger;
        internal virtual Vector3 Extents { get { return Vector3.zero; } }
        internal Vector3 Min { get { return transform.position - Extents; } }
        internal Vector3 Max { get { return transform.position + Extents; } }
        internal bool Takes { get { return !destroyed && enabled && gameObject.activeInHierarchy; } }
        internal bool Overlaps(Collider o, Vector3 at)
        {
            Vector3 e = Extents, oMin = o.Min, oMax = o.Max;
            for (int i = 0; i < 3; i++)
                if (at[i] + e[i] <= oMin[i] || at[i] - e[i] >= oMax[i]) return false;
            return true;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal override Vector3 Extents { get { Vector3 s = Vector3.Scale(size, transform.lossyScale) / 2f; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)); } }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        /// <summary>
        /// Only the x and y scales size the sphere here, while Unity takes the largest absolute
        /// scale of all three axes.
        /// </summary>
        internal override Vector3 Extents { get { Vector3 s = transform.lossyScale; float r = radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); return new Vector3(r, r, r); } }
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public struct RaycastHit
    {
        public float distance;
        public Vector3 point;
        public Collider collider;
    }

    public static class Physics
    {
        static List<(Collider, Collider)> triggers = new List<(Collider, Collider)>();
        static List<(Collider, Collider)> contacts = new List<(Collider, Collider)>();

        static List<Collider> AllColliders()
        {
            var all = new List<Collider>();
            foreach (GameObject go in EngineHost.objects)
                if (go.activeInHierarchy)
                    foreach (Component c in go.components) if (c is Collider col && col.Takes) all.Add(col);
            return all;
        }

        /// <summary>Drops the pairs of destroyed colliders.</summary>
        internal static void Forget()
        {
            triggers.RemoveAll(p => !p.Item1 || !p.Item2);
            contacts.RemoveAll(p => !p.Item1 || !p.Item2);
        }

        internal static void Step(float dt)
        {
            List<Collider> all = AllColliders();
            var nowContacts = new List<(Collider, Collider)>();
            var bodies = new List<Rigidbody>();
            foreach (GameObject go in EngineHost.objects)
                if (go.activeInHierarchy) { var rb = go.GetComponent<Rigidbody>(); if (rb != null) bodies.Add(rb); }

            foreach (Rigidbody rb in bodies)
            {
                Collider own = rb.GetComponent<Collider>();
                bool solid = own != null && own.Takes && !own.isTrigger;
                Vector3 pos = rb.transform.position;
                Vector3 step = rb.velocity * dt;
                for (int axis = 0; axis < 3; axis++)
                {
                    if (step[axis] == 0) continue;
                    Vector3 next = pos; next[axis] += step[axis];
                    Collider blocker = null;
                    if (solid)
                        foreach (Collider c in all)
                            if (c.gameObject != rb.gameObject && !c.isTrigger && own.Overlaps(c, next) && !own.Overlaps(c, pos)) { blocker = c; break; }
                    if (blocker == null) { pos = next; continue; }
                    // Blocked: it moves up to the blocker's face and stops there on this axis.
                    if (!nowContacts.Contains((own, blocker))) nowContacts.Add((own, blocker));
                    // The blocker is never pushed, even when it has its own Rigidbody, while Unity
                    // would push movable bodies according to their masses.
                    pos[axis] = step[axis] > 0 ? blocker.Min[axis] - own.Extents[axis] : blocker.Max[axis] + own.Extents[axis];
                    rb.velocity[axis] = 0;
                }
                rb.transform.position = pos;
            }

            // Collisions that begin this step; a contact that goes on is not reported again.
            foreach (var pair in nowContacts)
                if (!contacts.Contains(pair))
                {
                    EngineHost.Send(pair.Item1.gameObject, "OnCollisionEnter", new Collision { collider = pair.Item2 });
                    EngineHost.Send(pair.Item2.gameObject, "OnCollisionEnter", new Collision { collider = pair.Item1 });
                }
            // Unity would also send OnCollisionStay for contacts that go on and OnCollisionExit
            // for contacts that end, and this stub sends neither.
            contacts = nowContacts;

            // Trigger overlaps between a body's collider and any other, one of them a trigger,
            // in creation order; a pair of two bodies is taken once.
            var nowTriggers = new List<(Collider, Collider)>();
            for (int b = 0; b < bodies.Count; b++)
            {
                Collider own = bodies[b].GetComponent<Collider>();
                if (own == null || !own.Takes) continue;
                foreach (Collider c in all)
                {
                    if (c.gameObject == own.gameObject || !(own.isTrigger || c.isTrigger)) continue;
                    Rigidbody other = c.GetComponent<Rigidbody>();
                    if (other != null && bodies.IndexOf(other) < b) continue;
                    if (own.Overlaps(c, own.transform.position)) nowTriggers.Add((own, c));
                }
            }
            foreach (var pair in nowTriggers)
                if (!triggers.Contains(pair)) SendBoth(pair, "OnTriggerEnter");
            foreach (var pair in triggers)
                if (!nowTriggers.Contains(pair)) SendBoth(pair, "OnTriggerExit");
            // No OnTriggerStay is sent for pairs that keep overlapping, while Unity sends it on
            // each fixed step.
            triggers = nowTriggers;
        }

        static void SendBoth((Collider a, Collider b) pair, string message)
        {
            if (!pair.a.Takes || !pair.b.Takes) return;
            EngineHost.Send(pair.a.gameObject, message, pair.b);
            EngineHost.Send(pair.b.gameObject, message, pair.a);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            // All layers are tested by default here, while Unity's default mask leaves out the
            // Ignore Raycast layer.
            return Raycast(origin, direction, out hitInfo, maxDistance, ~0);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            Vector3 dir = direction.normalized;
            float best = maxDistance;
            foreach (Collider c in AllColliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                Vector3 min = c.Min, max = c.Max;
                float tMin = 0f, tMax = float.PositiveInfinity;
                bool inside = true, miss = false;
                for (int i = 0; i < 3 && !miss; i++)
                {
                    if (origin[i] < min[i] || origin[i] > max[i]) inside = false;
                    if (Math.Abs(dir[i]) < 1e-6f) { if (origin[i] < min[i] || origin[i] > max[i]) miss = true; continue; }
                    float t1 = (min[i] - origin[i]) / dir[i], t2 = (max[i] - origin[i]) / dir[i];
                    tMin = Math.Max(tMin, Math.Min(t1, t2));
                    tMax = Math.Min(tMax, Math.Max(t1, t2));
                    if (tMin > tMax) miss = true;
                }
                // A ray that starts inside a collider does not hit it.
                if (miss || inside || tMin > best) continue;
                best = tMin;
                hitInfo = new RaycastHit { distance = tMin, point = origin + dir * tMin, collider = c };
            }
            return hitInfo.collider != null;
        }
    }
}
