// A stand-in for the game engine (not the engine itself): plain physics of axis-aligned boxes
// (rotation ignored), raycasts and the camera's screen rays.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        internal virtual void Box(out Vector3 min, out Vector3 max) { min = max = transform.position; }

        internal Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody>() is Rigidbody r) return r;
                return null;
            }
        }

        internal bool Usable { get { return enabled && !IsDestroyed && go.activeInHierarchy; } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override void Box(out Vector3 min, out Vector3 max)
        {
            Vector3 c = transform.position + center, half = Vector3.Scale(size, transform.lossyScale) / 2;
            half = new Vector3(Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z));
            min = c - half;
            max = c + half;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
        public bool useGravity = true;
        /// <summary>
        /// Step never applies drag here, unlike Unity, which slows the body by it on each physics
        /// step.
        /// </summary>
        public float mass = 1, drag, angularDrag = 0.05f;
        public RigidbodyConstraints constraints;

        public Vector3 position { get { return transform.position; } set { transform.position = value; } }

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            // Only Impulse is treated apart here: Acceleration and VelocityChange are taken as
            // Force, so they are divided by mass and scaled by 0.02. Unity ignores mass for those
            // two and applies a VelocityChange whole.
            velocity += mode == ForceMode.Impulse ? force / mass : force / mass * 0.02f;
        }
        /// <summary>
        /// Torque is ignored here and the body never turns, unlike Unity.
        /// </summary>
        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { }
        public void AddTorque(float x, float y, float z, ForceMode mode = ForceMode.Force) { }
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public Transform transform { get; internal set; }
        public GameObject gameObject { get { return transform.gameObject; } }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform { get { return Physics.Owner(collider); } }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        internal static Dictionary<(Collider, Collider), bool> pairs = new Dictionary<(Collider, Collider), bool>();

        internal static Transform Owner(Collider c) { return c.attachedRigidbody?.transform ?? c.transform; }

        static bool Overlap(Collider a, Collider b, float margin)
        {
            a.Box(out Vector3 amin, out Vector3 amax);
            b.Box(out Vector3 bmin, out Vector3 bmax);
            for (int i = 0; i < 3; i++)
                if (amax[i] + margin <= bmin[i] || bmax[i] + margin <= amin[i]) return false;
            return true;
        }

        internal static void Step(float dt)
        {
            List<Collider> colliders = Engine.All<Collider>().FindAll(c => c.enabled);
            foreach (Rigidbody body in Engine.All<Rigidbody>())
            {
                int frozen = (int)body.constraints & (int)RigidbodyConstraints.FreezePosition;
                if (body.isKinematic || frozen == (int)RigidbodyConstraints.FreezePosition) continue;
                Vector3 v = body.velocity + (body.useGravity ? gravity * dt : Vector3.zero);
                for (int i = 0; i < 3; i++) if ((frozen & (2 << i)) != 0) v[i] = 0;
                body.position += v * dt;
                foreach (Collider own in colliders)
                {
                    if (own.isTrigger || (object)own.attachedRigidbody != body) continue;
                    foreach (Collider other in colliders)
                        if (!other.isTrigger && (object)other.attachedRigidbody != body && Overlap(own, other, -1e-5f))
                            v[PushOut(body, own, other)] = 0;
                }
                body.velocity = v;
            }

            var now = new Dictionary<(Collider, Collider), bool>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if ((ra == null && rb == null) || ((object)ra == rb) || !Overlap(a, b, 1e-3f)) continue;
                    now[(a, b)] = a.isTrigger || b.isTrigger;
                }
            // Solid pairs get only OnCollisionEnter here, never OnCollisionStay or OnCollisionExit
            // as Unity sends them.
            foreach (var pair in now)
            {
                bool had = pairs.ContainsKey(pair.Key);
                if (pair.Value) Both(pair.Key, had ? "OnTriggerStay" : "OnTriggerEnter");
                else if (!had) Both(pair.Key, "OnCollisionEnter");
            }
            foreach (var pair in pairs)
                if (pair.Value && !now.ContainsKey(pair.Key)) Both(pair.Key, "OnTriggerExit");
            pairs = now;
        }

        static int PushOut(Rigidbody body, Collider own, Collider other)
        {
            own.Box(out Vector3 amin, out Vector3 amax);
            other.Box(out Vector3 bmin, out Vector3 bmax);
            int axis = 0;
            float best = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                float down = amax[i] - bmin[i], up = bmax[i] - amin[i];
                if (down < Math.Abs(best)) { best = -down; axis = i; }
                if (up < Math.Abs(best)) { best = up; axis = i; }
            }
            Vector3 move = Vector3.zero;
            move[axis] = best;
            body.position += move;
            return axis;
        }

        static void Both((Collider a, Collider b) pair, string message)
        {
            Send(pair.a, pair.b, message);
            Send(pair.b, pair.a, message);
        }

        static void Send(Collider self, Collider other, string message)
        {
            if (!self.Usable) return;
            object arg = other;
            if (message == "OnCollisionEnter") arg = new Collision { collider = other, transform = Owner(other) };
            Engine.Call(self.gameObject, message, arg);
            GameObject body = self.attachedRigidbody?.gameObject;
            if (body != null && body != self.gameObject) Engine.Call(body, message, arg);
        }

        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            return Raycast(ray.origin, ray.direction, out hit, maxDistance);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask = ~(1 << 2))
        {
            hit = new RaycastHit();
            Vector3 d = direction.normalized;
            float nearest = float.MaxValue;
            foreach (Collider c in Engine.All<Collider>())
            {
                if (!c.enabled || ((1 << c.gameObject.layer) & layerMask) == 0) continue;
                c.Box(out Vector3 min, out Vector3 max);
                float tmin = 0, tmax = maxDistance;
                bool inside = true;
                for (int i = 0; i < 3 && tmin <= tmax; i++)
                {
                    inside &= origin[i] >= min[i] && origin[i] <= max[i];
                    if (Math.Abs(d[i]) < 1e-8f)
                    {
                        if (origin[i] < min[i] || origin[i] > max[i]) tmin = float.MaxValue;
                        continue;
                    }
                    float t1 = (min[i] - origin[i]) / d[i], t2 = (max[i] - origin[i]) / d[i];
                    tmin = Math.Max(tmin, Math.Min(t1, t2));
                    tmax = Math.Min(tmax, Math.Max(t1, t2));
                }
                if (inside || tmin > tmax || tmin >= nearest) continue;
                nearest = tmin;
                hit = new RaycastHit { collider = c, point = origin + d * tmin, distance = tmin };
            }
            return hit.collider != null;
        }
    }

    public class Camera : Behaviour
    {
        // The screen is 800 by 600 pixels, seen through a 60 degree vertical field of view.
        const float Width = 800, Height = 600;
        static readonly float focal = Height / 2 / (float)Math.Tan(Math.PI / 6);

        public static Camera main
        {
            get
            {
                foreach (GameObject g in Engine.objects)
                    if (g.activeInHierarchy && g.CompareTag("MainCamera") && g.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }

        public Ray ScreenPointToRay(Vector3 screen)
        {
            Vector3 d = transform.forward + transform.right * ((screen.x - Width / 2) / focal) + transform.up * ((screen.y - Height / 2) / focal);
            return new Ray(transform.position, d);
        }
    }
}
