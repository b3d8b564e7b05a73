// Stand-in for Unity's Physics queries and RaycastHit, written for this project.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct RaycastHit
    {
        internal RaycastHit(Vector3 point, Vector3 normal, float distance, Collider collider)
        {
            this.point = point;
            this.normal = normal;
            this.distance = distance;
            this.collider = collider;
        }

        public Vector3 point { get; }

        public Vector3 normal { get; }

        public float distance { get; set; }

        public Collider collider { get; }

        // The Rigidbody's transform when the collider belongs to one, else the collider's own.
        public Transform transform
        {
            get
            {
                if (collider == null)
                {
                    return null;
                }
                Rigidbody body = collider.Body();
                return body != null ? body.transform : collider.transform;
            }
        }
    }

    // Queries test the enabled colliders of active objects against their world shapes. As in Unity
    // they hit triggers, and skip colliders that hold the ray origin or overlap the cast sphere at its start.
    public static class Physics
    {
        const int DefaultRaycastLayers = ~(1 << 2);
        const int AllLayers = -1;

        // Bit j of ignored[i] set: layers i and j don't collide.
        static readonly int[] ignored = new int[32];

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask = DefaultRaycastLayers)
        {
            List<RaycastHit> hits = Cast(ray.origin, ray.direction, 0f, maxDistance, layerMask);
            hitInfo = hits.Count > 0 ? hits[0] : default(RaycastHit);
            return hits.Count > 0;
        }

        // Fills results with the nearest hits first and returns how many were stored.
        public static int RaycastNonAlloc(Ray ray, RaycastHit[] results, float maxDistance, int layerMask = DefaultRaycastLayers)
        {
            List<RaycastHit> hits = Cast(ray.origin, ray.direction, 0f, maxDistance, layerMask);
            int count = Math.Min(hits.Count, results.Length);
            hits.CopyTo(0, results, 0, count);
            return count;
        }

        public static bool SphereCast(Ray ray, float radius, out RaycastHit hitInfo, float maxDistance, int layerMask = DefaultRaycastLayers)
        {
            List<RaycastHit> hits = Cast(ray.origin, ray.direction, radius, maxDistance, layerMask);
            hitInfo = hits.Count > 0 ? hits[0] : default(RaycastHit);
            return hits.Count > 0;
        }

        // A collider that the line only reaches at its end doesn't block it: Unity's character
        // controller rests a skin width above the ground, the stand-in's on it, so a line to a
        // standing player's feet would end on the floor.
        public static bool Linecast(Vector3 start, Vector3 end, int layerMask = DefaultRaycastLayers)
        {
            Vector3 line = end - start;
            return Cast(start, line, 0f, line.magnitude - 0.01f, layerMask).Count > 0;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers)
        {
            var found = new List<Collider>();
            foreach (Collider c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) != 0 && c.WorldShape().Distance(position) <= radius)
                {
                    found.Add(c);
                }
            }
            return found.ToArray();
        }

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            if (layer1 < 0 || layer1 > 31 || layer2 < 0 || layer2 > 31)
            {
                Debug.LogError("Layer numbers must be between 0 and 31");
                return;
            }
            if (ignore)
            {
                ignored[layer1] |= 1 << layer2;
                ignored[layer2] |= 1 << layer1;
            }
            else
            {
                ignored[layer1] &= ~(1 << layer2);
                ignored[layer2] &= ~(1 << layer1);
            }
        }

        internal static bool LayersCollide(int layer1, int layer2)
        {
            return (ignored[layer1] & (1 << layer2)) == 0;
        }

        // The enabled colliders with a shape on active objects.
        internal static List<Collider> Colliders()
        {
            var list = new List<Collider>();
            foreach (GameObject go in Engine.AllObjects())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component c in go.components)
                {
                    if (c is Collider col && !col.destroyed && col.enabled && col.WorldShape().Kind != ShapeKind.None)
                    {
                        list.Add(col);
                    }
                }
            }
            return list;
        }

        // Sweeps a sphere of the given radius (0 for a ray) and lists the hits nearest first.
        static List<RaycastHit> Cast(Vector3 origin, Vector3 direction, float radius, float maxDistance, int layerMask)
        {
            var hits = new List<RaycastHit>();
            float length = direction.magnitude;
            if (length < 1e-6f)
            {
                return hits;
            }
            Vector3 d = direction / length;
            foreach (Collider c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0)
                {
                    continue;
                }
                Shape s = c.WorldShape();
                if (s.Distance(origin) < radius || !s.Raycast(origin, d, radius, out float t) || t > maxDistance)
                {
                    continue;
                }
                Vector3 centre = origin + d * t;
                Vector3 n = s.Normal(centre);
                hits.Add(new RaycastHit(centre - n * radius, n, t, c));
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits;
        }
    }
}
