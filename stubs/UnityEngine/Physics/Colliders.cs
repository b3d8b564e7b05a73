// Stand-in for Unity's Collider, SphereCollider, BoxCollider and CapsuleCollider, written for this project.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;

        public bool isTrigger { get; set; }

        // The shape in world space; a bare Collider has none and is never hit.
        internal virtual Shape WorldShape()
        {
            return new Shape();
        }

        // The Rigidbody this collider belongs to: on its own object or a parent, as in Unity.
        internal Rigidbody Body()
        {
            return gameObject.GetComponentInParent<Rigidbody>();
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }

        public float radius { get; set; } = 0.5f;

        internal override Shape WorldShape()
        {
            Vector3 s = transform.lossyScale;
            return Shape.Capsule(transform.TransformPoint(center), Vector3.up, 0f, radius * Shape.MaxAbs(s.x, Shape.MaxAbs(s.y, s.z)));
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }

        public Vector3 size { get; set; } = new Vector3(1f, 1f, 1f);

        internal override Shape WorldShape()
        {
            Vector3 s = transform.lossyScale;
            var half = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) * 0.5f;
            return Shape.Box(transform.TransformPoint(center), transform.rotation, half);
        }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }

        public float radius { get; set; } = 0.5f;

        public float height { get; set; } = 2f;

        // The axis of the capsule in local space: 0 = X, 1 = Y, 2 = Z.
        public int direction { get; set; } = 1;

        internal override Shape WorldShape()
        {
            Vector3 s = transform.lossyScale;
            Vector3 axis;
            float along;
            float across;
            if (direction == 0)
            {
                axis = Vector3.right;
                along = Math.Abs(s.x);
                across = Shape.MaxAbs(s.y, s.z);
            }
            else if (direction == 2)
            {
                axis = Vector3.forward;
                along = Math.Abs(s.z);
                across = Shape.MaxAbs(s.x, s.y);
            }
            else
            {
                axis = Vector3.up;
                along = Math.Abs(s.y);
                across = Shape.MaxAbs(s.x, s.z);
            }
            float r = radius * across;
            float halfLength = Math.Max(0f, height * along * 0.5f - r);
            return Shape.Capsule(transform.TransformPoint(center), transform.rotation * axis, halfLength, r);
        }
    }
}
