// Part of the stand-in for Unity's physics (collider shapes), written for this project.
using System;

namespace UnityEngine
{
    internal enum ShapeKind
    {
        None,
        Box,
        Capsule
    }

    // A collider's world shape, an oriented box or a capsule (a sphere is a capsule of length 0), with
    // signed distance, surface normal and ray intersection.
    internal struct Shape
    {
        public ShapeKind Kind;
        public Vector3 Center;
        public Quaternion Rotation;
        public Vector3 Half;
        public Vector3 Axis;
        public float HalfLength;
        public float Radius;

        public static Shape Box(Vector3 center, Quaternion rotation, Vector3 half)
        {
            return new Shape { Kind = ShapeKind.Box, Center = center, Rotation = rotation, Half = half };
        }

        // A capsule around the segment center +- axis * halfLength.
        public static Shape Capsule(Vector3 center, Vector3 axis, float halfLength, float radius)
        {
            return new Shape { Kind = ShapeKind.Capsule, Center = center, Axis = axis, HalfLength = halfLength, Radius = radius };
        }

        // Radius of a sphere around Center that holds the whole shape.
        public float Bound => Kind == ShapeKind.Box ? Half.magnitude : HalfLength + Radius;

        Vector3 ToLocal(Vector3 p)
        {
            return Quaternion.Inverse(Rotation) * (p - Center);
        }

        Vector3 OnAxis(Vector3 p)
        {
            float s = Math.Max(-HalfLength, Math.Min(HalfLength, Vector3.Dot(p - Center, Axis)));
            return Center + Axis * s;
        }

        // Signed distance from p to the surface: negative inside.
        public float Distance(Vector3 p)
        {
            switch (Kind)
            {
                case ShapeKind.Capsule:
                    return (p - OnAxis(p)).magnitude - Radius;
                case ShapeKind.Box:
                    Vector3 l = ToLocal(p);
                    var q = new Vector3(Math.Abs(l.x) - Half.x, Math.Abs(l.y) - Half.y, Math.Abs(l.z) - Half.z);
                    var outside = new Vector3(Math.Max(q.x, 0f), Math.Max(q.y, 0f), Math.Max(q.z, 0f));
                    return outside.magnitude + Math.Min(Math.Max(q.x, Math.Max(q.y, q.z)), 0f);
                default:
                    return float.PositiveInfinity;
            }
        }

        // Outward surface normal at the surface point nearest to p.
        public Vector3 Normal(Vector3 p)
        {
            switch (Kind)
            {
                case ShapeKind.Capsule:
                    return Unit(p - OnAxis(p), Vector3.up);
                default:
                    Vector3 l = ToLocal(p);
                    var clamped = new Vector3(Clamp(l.x, Half.x), Clamp(l.y, Half.y), Clamp(l.z, Half.z));
                    Vector3 delta = l - clamped;
                    if (delta.magnitude > 1e-6f)
                    {
                        return Rotation * Unit(delta, Vector3.up);
                    }
                    float qx = Math.Abs(l.x) - Half.x;
                    float qy = Math.Abs(l.y) - Half.y;
                    float qz = Math.Abs(l.z) - Half.z;
                    if (qx >= qy && qx >= qz)
                    {
                        return Rotation * new Vector3(l.x < 0f ? -1f : 1f, 0f, 0f);
                    }
                    if (qy >= qz)
                    {
                        return Rotation * new Vector3(0f, l.y < 0f ? -1f : 1f, 0f);
                    }
                    return Rotation * new Vector3(0f, 0f, l.z < 0f ? -1f : 1f);
            }
        }

        // Smallest signed distance from the segment a-b to the shape, and where on the segment
        // (0..1) it occurs. The distance along a segment is convex, so a ternary search finds it.
        public float SegmentDistance(Vector3 a, Vector3 b, out float t)
        {
            float lo = 0f;
            float hi = 1f;
            Vector3 ab = b - a;
            if (ab.magnitude > 1e-6f)
            {
                for (int i = 0; i < 40; i++)
                {
                    float m1 = lo + (hi - lo) / 3f;
                    float m2 = hi - (hi - lo) / 3f;
                    if (Distance(a + ab * m1) <= Distance(a + ab * m2))
                    {
                        hi = m2;
                    }
                    else
                    {
                        lo = m1;
                    }
                }
            }
            t = (lo + hi) * 0.5f;
            return Distance(a + ab * t);
        }

        // Where a ray (unit direction) first meets the shape grown by inflate, which is what a
        // sphere of that radius swept along the ray touches. Gives 0 when o is already inside.
        public bool Raycast(Vector3 o, Vector3 d, float inflate, out float t)
        {
            switch (Kind)
            {
                case ShapeKind.Capsule:
                    return RayCapsule(o, d, Center - Axis * HalfLength, Center + Axis * HalfLength, Radius + inflate, out t);
                case ShapeKind.Box:
                    Quaternion inverse = Quaternion.Inverse(Rotation);
                    Vector3 lo = inverse * (o - Center);
                    Vector3 ld = inverse * d;
                    if (inflate <= 0f)
                    {
                        return RayBox(lo, ld, Half, out t);
                    }
                    // A box grown by a radius is the union of the box grown along each axis
                    // alone and the capsules around its twelve edges.
                    t = float.PositiveInfinity;
                    float hit;
                    Vector3 h = Half;
                    var axes = new[] { Vector3.right, Vector3.up, Vector3.forward };
                    foreach (Vector3 e in axes)
                    {
                        if (RayBox(lo, ld, h + e * inflate, out hit))
                        {
                            t = Math.Min(t, hit);
                        }
                    }
                    for (int i = 0; i < 3; i++)
                    {
                        Vector3 along = axes[i];
                        Vector3 u = axes[(i + 1) % 3];
                        Vector3 v = axes[(i + 2) % 3];
                        float hAlong = Vector3.Dot(h, along);
                        float hu = Vector3.Dot(h, u);
                        float hv = Vector3.Dot(h, v);
                        for (int k = 0; k < 4; k++)
                        {
                            Vector3 side = u * ((k & 1) == 0 ? hu : -hu) + v * ((k & 2) == 0 ? hv : -hv);
                            if (RayCapsule(lo, ld, side - along * hAlong, side + along * hAlong, inflate, out hit))
                            {
                                t = Math.Min(t, hit);
                            }
                        }
                    }
                    return !float.IsPositiveInfinity(t);
                default:
                    t = 0f;
                    return false;
            }
        }

        static bool RaySphere(Vector3 o, Vector3 d, Vector3 c, float r, out float t)
        {
            t = 0f;
            Vector3 m = o - c;
            float b = Vector3.Dot(m, d);
            float cc = Vector3.Dot(m, m) - r * r;
            if (cc <= 0f)
            {
                return true;
            }
            float disc = b * b - cc;
            if (b > 0f || disc < 0f)
            {
                return false;
            }
            t = -b - (float)Math.Sqrt(disc);
            return true;
        }

        static bool RayCapsule(Vector3 o, Vector3 d, Vector3 a, Vector3 b, float r, out float t)
        {
            t = float.PositiveInfinity;
            float hit;
            if (RaySphere(o, d, a, r, out hit))
            {
                t = hit;
            }
            if (RaySphere(o, d, b, r, out hit))
            {
                t = Math.Min(t, hit);
            }
            Vector3 ab = b - a;
            float length = ab.magnitude;
            if (length > 1e-6f)
            {
                Vector3 u = ab / length;
                Vector3 m = o - a;
                Vector3 dp = d - u * Vector3.Dot(d, u);
                Vector3 mp = m - u * Vector3.Dot(m, u);
                float qa = Vector3.Dot(dp, dp);
                float qb = Vector3.Dot(mp, dp);
                float qc = Vector3.Dot(mp, mp) - r * r;
                float disc = qb * qb - qa * qc;
                if (qa > 1e-12f && disc >= 0f)
                {
                    float s = Math.Max(0f, (-qb - (float)Math.Sqrt(disc)) / qa);
                    float along = Vector3.Dot(m + d * s, u);
                    if ((qc <= 0f || -qb > 0f) && along >= 0f && along <= length)
                    {
                        t = Math.Min(t, s);
                    }
                }
                else if (qc <= 0f)
                {
                    float along = Vector3.Dot(m, u);
                    if (along >= 0f && along <= length)
                    {
                        t = 0f;
                    }
                }
            }
            return !float.IsPositiveInfinity(t);
        }

        // Slab test against the box -h..h, in the box's own frame.
        static bool RayBox(Vector3 o, Vector3 d, Vector3 h, out float t)
        {
            float tmin = float.NegativeInfinity;
            float tmax = float.PositiveInfinity;
            t = 0f;
            if (!Slab(o.x, d.x, h.x, ref tmin, ref tmax) || !Slab(o.y, d.y, h.y, ref tmin, ref tmax) || !Slab(o.z, d.z, h.z, ref tmin, ref tmax))
            {
                return false;
            }
            if (tmax < 0f)
            {
                return false;
            }
            t = Math.Max(tmin, 0f);
            return true;
        }

        static bool Slab(float o, float d, float h, ref float tmin, ref float tmax)
        {
            if (Math.Abs(d) < 1e-9f)
            {
                return Math.Abs(o) <= h;
            }
            float t1 = (-h - o) / d;
            float t2 = (h - o) / d;
            tmin = Math.Max(tmin, Math.Min(t1, t2));
            tmax = Math.Min(tmax, Math.Max(t1, t2));
            return tmin <= tmax;
        }

        internal static float MaxAbs(float a, float b)
        {
            return Math.Max(Math.Abs(a), Math.Abs(b));
        }

        static float Clamp(float v, float h)
        {
            return Math.Max(-h, Math.Min(h, v));
        }

        static Vector3 Unit(Vector3 v, Vector3 fallback)
        {
            float m = v.magnitude;
            return m > 1e-7f ? v / m : fallback;
        }
    }
}
