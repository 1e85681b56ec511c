// Stand-in for the Unity engine: 2D physics. Bodies move by their velocity each step, colliders are
// tested as axis-aligned boxes, and overlaps send trigger and collision messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;
        public void AddForce(Vector2 force) { velocity += force / mass * Time.fixedDeltaTime; }
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        internal abstract Vector2 HalfSize { get; }
        internal virtual Vector2 Offset => Vector2.zero;

        internal Rigidbody2D attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody2D>() != null) return t.GetComponent<Rigidbody2D>();
                return null;
            }
        }

        internal bool Overlaps(Collider2D other)
        {
            Vector2 a = (Vector2)transform.position + Scaled(Offset), b = (Vector2)other.transform.position + other.Scaled(other.Offset);
            Vector2 ha = HalfSize, hb = other.HalfSize;
            return Math.Abs(a.x - b.x) < ha.x + hb.x && Math.Abs(a.y - b.y) < ha.y + hb.y;
        }

        internal Vector2 Scaled(Vector2 v) => new Vector2(v.x * Math.Abs(transform.localScale.x), v.y * Math.Abs(transform.localScale.y));
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 center;
        internal override Vector2 HalfSize => Scaled(size / 2);
        internal override Vector2 Offset => center;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        /// <summary>
        /// The circle has no offset here, unlike Unity's CircleCollider2D, which has one.
        /// </summary>
        internal override Vector2 HalfSize => Scaled(new Vector2(radius, radius));
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    internal static class Physics
    {
        internal static Dictionary<(Collider2D, Collider2D), bool> contacts = new Dictionary<(Collider2D, Collider2D), bool>();

        internal static void Step()
        {
            foreach (Rigidbody2D body in Engine.All<Rigidbody2D>())
                body.transform.position += (Vector3)(body.velocity * Time.fixedDeltaTime);
            List<Collider2D> colliders = Engine.All<Collider2D>().Where(c => c.enabled).ToList();
            var now = new Dictionary<(Collider2D, Collider2D), bool>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Rigidbody2D ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if (ra == null && rb == null || ra == rb || !a.Overlaps(b)) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    now[(a, b)] = trigger;
                    // A pair that turns between solid and trigger begins a new contact.
                    if (contacts.TryGetValue((a, b), out bool wasTrigger) && wasTrigger == trigger)
                    {
                        if (trigger) { Engine.SendToObject(a.gameObject, "OnTriggerStay2D", b); Engine.SendToObject(b.gameObject, "OnTriggerStay2D", a); }
                    }
                    else if (trigger) { Engine.SendToObject(a.gameObject, "OnTriggerEnter2D", b); Engine.SendToObject(b.gameObject, "OnTriggerEnter2D", a); }
                    else
                    {
                        Engine.SendToObject(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                        Engine.SendToObject(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
                    }
                }
            // No OnTriggerExit2D, OnCollisionExit2D or OnCollisionStay2D is sent when pairs part
            // or stay, unlike Unity.
            contacts = now;
        }
    }
}
