// Stand-in for the Unity engine (2D physics): not the engine; circles meet by distance and send trigger messages, nothing else moves.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        public Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>();
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }
    }

    // Each frame, enabled circles that overlap, where one side has a Rigidbody2D (on its object or above) and the two
    // are not on the same body, get OnTriggerEnter2D on first contact and OnTriggerStay2D after, on both sides.
    internal static class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        internal static void Simulate()
        {
            var circles = new List<(CircleCollider2D collider, Rigidbody2D body, Vector2 at, float reach)>();
            foreach (var go in Engine.objects)
                if (go.IsLive)
                    foreach (var c in go.components)
                        if (c is CircleCollider2D circle && circle.enabled)
                            circles.Add((circle, circle.attachedRigidbody, go.transform.position, Reach(circle)));
            var touching = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < circles.Count; i++)
                for (int j = i + 1; j < circles.Count; j++)
                {
                    var (a, bodyA, atA, reachA) = circles[i];
                    var (b, bodyB, atB, reachB) = circles[j];
                    if (bodyA == null && bodyB == null || bodyA == bodyB || (atA - atB).magnitude >= reachA + reachB) continue;
                    if (!a.isActiveAndEnabled || !b.isActiveAndEnabled || !a || !b) continue; // a message before may have changed them
                    var pair = (a, b);
                    string message = contacts.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                    touching.Add(pair);
                    Deliver(a, bodyA, b, message);
                    Deliver(b, bodyB, a, message);
                }
            contacts = touching;
        }

        static float Reach(CircleCollider2D c)
        {
            Vector3 scale = c.transform.lossyScale;
            return c.radius * Math.Max(Math.Abs(scale.x), Math.Abs(scale.y));
        }

        // To the collider's object and, when the body sits above it, to the body's object too.
        static void Deliver(Collider2D self, Rigidbody2D body, Collider2D other, string message)
        {
            Send(self.gameObject, other, message);
            if (body != null && body.gameObject != self.gameObject) Send(body.gameObject, other, message);
        }

        static void Send(GameObject go, Collider2D other, string message)
        {
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour m && m.awoken && !m.destroyed) Engine.Send(m, message, other);
        }

        internal static void Reset() => contacts.Clear();
    }
}
