// Stand-in for Unity's CharacterController and CollisionFlags, written for this project.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    [Flags]
    public enum CollisionFlags
    {
        None = 0,
        Sides = 1,
        Above = 2,
        Below = 4
    }

    // Move slides an upright capsule through the solid colliders, then sends OnTriggerEnter / Stay / Exit
    // for the trigger colliders it now overlaps.
    public class CharacterController : Collider
    {
        // The triggers each controller overlapped after its last Move; kept outside the component so
        // that an Instantiate copy starts with none.
        static readonly ConditionalWeakTable<CharacterController, List<Collider>> touching = new ConditionalWeakTable<CharacterController, List<Collider>>();

        public Vector3 center { get; set; }

        public float radius { get; set; } = 0.5f;

        public float height { get; set; } = 2f;

        public float slopeLimit { get; set; } = 45f;

        // The speed of the last Move: the distance actually moved over Time.deltaTime.
        public Vector3 velocity { get; private set; }

        internal override Shape WorldShape()
        {
            Vector3 s = transform.lossyScale;
            float r = radius * Shape.MaxAbs(s.x, s.z);
            return Shape.Capsule(transform.TransformPoint(center), Vector3.up, Math.Max(0f, height * Math.Abs(s.y) * 0.5f - r), r);
        }

        public CollisionFlags Move(Vector3 motion)
        {
            if (!enabled || !gameObject.activeInHierarchy)
            {
                Debug.LogError("CharacterController.Move called on inactive controller");
                return CollisionFlags.None;
            }
            Shape capsule = WorldShape();
            Vector3 start = transform.position;
            Vector3 offset = capsule.Center - start;
            var solids = new List<Shape>();
            var triggers = new List<Collider>();
            foreach (Collider c in Physics.Colliders())
            {
                if (c != this && Physics.LayersCollide(gameObject.layer, c.gameObject.layer))
                {
                    if (c.isTrigger)
                    {
                        triggers.Add(c);
                    }
                    else
                    {
                        solids.Add(c.WorldShape());
                    }
                }
            }
            // Steps shorter than half the radius can't carry the capsule's axis through a surface.
            float r = capsule.Radius;
            int steps = Math.Min(1000, Math.Max(1, (int)Math.Ceiling(motion.magnitude / Math.Max(r * 0.5f, 1e-3f))));
            Vector3 pos = start;
            CollisionFlags flags = CollisionFlags.None;
            float minGroundY = (float)Math.Cos(Math.Min(slopeLimit, 80f) * Math.PI / 180.0);
            for (int i = 0; i < steps; i++)
            {
                pos += motion / steps;
                flags |= PushOut(ref pos, offset, capsule, solids, minGroundY);
            }
            transform.position = pos;
            velocity = Time.deltaTime > 0f ? (pos - start) / Time.deltaTime : Vector3.zero;
            UpdateTriggers(capsule.HalfLength, r, triggers);
            return flags;
        }

        // Moves the capsule out of every solid it overlaps, along the surface normal, and reports
        // where on the capsule the contacts were.
        static CollisionFlags PushOut(ref Vector3 pos, Vector3 offset, Shape capsule, List<Shape> solids, float minGroundY)
        {
            CollisionFlags flags = CollisionFlags.None;
            float r = capsule.Radius;
            for (int pass = 0; pass < 4; pass++)
            {
                bool pushed = false;
                foreach (Shape s in solids)
                {
                    Vector3 mid = pos + offset;
                    if ((s.Center - mid).magnitude > s.Bound + capsule.HalfLength + r)
                    {
                        continue;
                    }
                    Vector3 bottom = mid - Vector3.up * capsule.HalfLength;
                    Vector3 top = mid + Vector3.up * capsule.HalfLength;
                    float dist = s.SegmentDistance(bottom, top, out float t);
                    if (dist >= r)
                    {
                        continue;
                    }
                    Vector3 n = s.Normal(bottom + (top - bottom) * t);
                    float contactY = bottom.y + (top.y - bottom.y) * t - n.y * r;
                    float eps = r * 0.01f;
                    CollisionFlags side = contactY < bottom.y - eps ? CollisionFlags.Below : contactY > top.y + eps ? CollisionFlags.Above : CollisionFlags.Sides;
                    // Ground no steeper than slopeLimit holds the capsule up instead of sliding it off.
                    pos += side == CollisionFlags.Below && n.y >= minGroundY ? Vector3.up * ((r - dist) / n.y) : n * (r - dist);
                    pushed = true;
                    flags |= side;
                }
                if (!pushed)
                {
                    break;
                }
            }
            return flags;
        }

        void UpdateTriggers(float halfLength, float r, List<Collider> triggers)
        {
            Vector3 mid = WorldShape().Center;
            var now = new List<Collider>();
            foreach (Collider c in triggers)
            {
                Shape s = c.WorldShape();
                if ((s.Center - mid).magnitude <= s.Bound + halfLength + r && s.SegmentDistance(mid - Vector3.up * halfLength, mid + Vector3.up * halfLength, out float t) < r)
                {
                    now.Add(c);
                }
            }
            List<Collider> before = touching.GetValue(this, k => new List<Collider>());
            touching.AddOrUpdate(this, now);
            foreach (Collider c in now)
            {
                Notify(before.Contains(c) ? "OnTriggerStay" : "OnTriggerEnter", c);
            }
            foreach (Collider c in before)
            {
                // As in Unity, a trigger that was disabled, deactivated or destroyed sends no exit.
                if (!now.Contains(c) && c && c.enabled && c.gameObject.activeInHierarchy)
                {
                    Notify("OnTriggerExit", c);
                }
            }
        }

        // Unity sends a trigger message to both sides: the trigger's object (and its Rigidbody's) and
        // the controller's, each with the other collider, including to disabled scripts.
        void Notify(string message, Collider trigger)
        {
            if (!this || !trigger)
            {
                return;
            }
            trigger.gameObject.SendMessage(message, this, SendMessageOptions.DontRequireReceiver);
            Rigidbody body = trigger.Body();
            if (body != null && body.gameObject != trigger.gameObject)
            {
                body.gameObject.SendMessage(message, this, SendMessageOptions.DontRequireReceiver);
            }
            if (this && trigger)
            {
                gameObject.SendMessage(message, trigger, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
