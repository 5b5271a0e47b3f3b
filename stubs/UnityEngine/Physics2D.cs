// Stand-in for Unity's 2D physics: colliders, Rigidbody2D moving by its velocity, overlap by distance.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
    }

    public class BoxCollider2D : Collider2D { }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class CapsuleCollider2D : Collider2D { }

    public class PolygonCollider2D : Collider2D { }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;
        public float drag;

        public void AddForce(Vector2 force)
        {
            velocity = new Vector2(velocity.x + force.x / mass * Time.deltaTime, velocity.y + force.y / mass * Time.deltaTime);
        }

        void FixedUpdate()
        {
            transform.position = transform.position + new Vector3(velocity.x, velocity.y, 0) * Time.deltaTime;
            float keep = Math.Max(0, 1 - drag * Time.deltaTime);
            velocity = new Vector2(velocity.x * keep, velocity.y * keep);
        }
    }

    public static class Physics2D
    {
        /// <summary>
        /// Only circle radii count here: other colliders are tested as their centre point alone,
        /// whereas Unity tests each collider's real shape.
        /// </summary>
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius)
        {
            List<Collider2D> found = new List<Collider2D>();
            foreach (Collider2D c in Object.FindObjectsOfType<Collider2D>())
            {
                if (!c.enabled) continue;
                Vector3 p = c.transform.position;
                float dx = p.x + c.offset.x - point.x, dy = p.y + c.offset.y - point.y;
                float reach = radius + (c is CircleCollider2D circle ? circle.radius : 0);
                if (dx * dx + dy * dy <= reach * reach) found.Add(c);
            }
            return found.ToArray();
        }
    }
}
