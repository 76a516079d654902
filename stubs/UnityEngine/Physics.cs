// A plain stand-in for the Unity engine's 2D physics: bodies that move by their velocity, with no
// gravity and no solid collisions, and box colliders that only trigger.
using System;

namespace UnityEngine
{
    public enum ForceMode2D
    {
        Force,
        Impulse
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        // An impulse changes the velocity by force / mass, and the mass is 1.
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            velocity += force;
        }
    }

    public class Collider2D : Component
    {
        // A box centred on the transform, set by the host.
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(Collider2D other)
        {
            Vector3 a = transform.position;
            Vector3 b = other.transform.position;
            return Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2 && Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;

        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        // The nearest collider that the ray meets within distance; a box that holds the origin is met at once.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            float length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
            RaycastHit2D hit = new RaycastHit2D();
            float nearest = float.PositiveInfinity;
            foreach (GameObject go in Engine.objects)
            {
                Collider2D c = go.GetComponent<Collider2D>();
                if (c == null)
                {
                    continue;
                }
                Vector3 centre = go.transform.position;
                float enter = 0f;
                float leave = distance;
                Slab(origin.x, direction.x / length, centre.x, c.size.x, ref enter, ref leave);
                Slab(origin.y, direction.y / length, centre.y, c.size.y, ref enter, ref leave);
                if (enter <= leave && enter < nearest)
                {
                    nearest = enter;
                    hit.collider = c;
                }
            }
            return hit;
        }

        // Narrows the part of the ray, from enter to leave, that lies within the box along one axis.
        static void Slab(float origin, float direction, float centre, float size, ref float enter, ref float leave)
        {
            float low = centre - size / 2;
            float high = centre + size / 2;
            if (direction == 0f)
            {
                if (origin < low || origin > high)
                {
                    leave = -1f;
                }
                return;
            }
            float t1 = (low - origin) / direction;
            float t2 = (high - origin) / direction;
            enter = Math.Max(enter, Math.Min(t1, t2));
            leave = Math.Min(leave, Math.Max(t1, t2));
        }
    }
}
