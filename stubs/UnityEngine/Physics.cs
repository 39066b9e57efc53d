// Stand-in for the Unity engine (not Unity's code): 2D picking and a little 2D body physics, and
// 3D ray picking straight ahead of the camera. Shapes are axis-aligned; rotation is not applied.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;

        /// <summary>Half the box's width and height in world units.</summary>
        internal abstract Vector2 Extents { get; }
        internal Vector2 Center { get { return transform.position; } }

        /// <summary>Its own body or a parent's.</summary>
        public override Rigidbody2D rigidbody2D
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    if (t.gameObject.rigidbody2D != null) return t.gameObject.rigidbody2D;
                }
                return null;
            }
        }

        public virtual bool OverlapPoint(Vector2 point)
        {
            Vector2 c = Center, e = Extents;
            return Math.Abs(point.x - c.x) <= e.x && Math.Abs(point.y - c.y) <= e.y;
        }

        internal bool Usable { get { return Alive(this) && enabled && gameObject.activeInHierarchy; } }

        internal override void CopyTo(Component copy, Func<object, object> map)
        {
            ((Collider2D)copy).isTrigger = isTrigger;
            base.CopyTo(copy, map);
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal override Vector2 Extents
        {
            get { Vector3 s = transform.lossyScale; return new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2); }
        }

        /// <summary>Sized to the sprite when the object has one.</summary>
        internal override void Added()
        {
            SpriteRenderer r = GetComponent<SpriteRenderer>();
            if (r != null && r.sprite != null) size = r.sprite.size;
        }

        internal override void CopyTo(Component copy, Func<object, object> map)
        {
            ((BoxCollider2D)copy).size = size;
            base.CopyTo(copy, map);
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override Vector2 Extents
        {
            get { Vector3 s = transform.lossyScale; float r = radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); return new Vector2(r, r); }
        }

        public override bool OverlapPoint(Vector2 point)
        {
            Vector2 c = Center;
            float r = Extents.x;
            return (point.x - c.x) * (point.x - c.x) + (point.y - c.y) * (point.y - c.y) <= r * r;
        }

        internal override void CopyTo(Component copy, Func<object, object> map)
        {
            ((CircleCollider2D)copy).radius = radius;
            base.CopyTo(copy, map);
        }
    }

    public class Rigidbody2D : Component
    {
        public float mass = 1, drag, angularDrag = 0.05f, gravityScale = 1;
        public bool isKinematic;
        public Vector2 velocity;
        bool sleeping;

        /// <summary>Force mode: the velocity grows by force / mass over one step; a force wakes the body.</summary>
        public void AddForce(Vector2 force)
        {
            sleeping = false;
            velocity = new Vector2(velocity.x + force.x / mass * Engine.Step, velocity.y + force.y / mass * Engine.Step);
        }

        /// <summary>The body rests until a force wakes it.</summary>
        public void Sleep()
        {
            sleeping = true;
            velocity = new Vector2(0, 0);
        }

        internal void Step(float dt, List<Collider2D> fixedColliders)
        {
            // A kinematic body does not move at all here; in Unity a kinematic Rigidbody2D is
            // still moved by its velocity, only without gravity or forces.
            if (isKinematic || sleeping) return;
            velocity.y += Physics2D.gravity * gravityScale * dt;
            velocity.x /= 1 + dt * drag;
            velocity.y /= 1 + dt * drag;
            transform.position += (Vector3)velocity * dt;
            foreach (Collider2D mine in gameObject.components.OfType<Collider2D>().Where(c => c.Usable && !c.isTrigger))
            {
                foreach (Collider2D other in fixedColliders)
                {
                    // A circle collider is pushed out as its bounding square, and bodies never
                    // push each other; Unity uses a circle's true shape and also collides bodies
                    // with one another.
                    Vector2 a = mine.Center, ea = mine.Extents, b = other.Center, eb = other.Extents;
                    float px = ea.x + eb.x - Math.Abs(a.x - b.x), py = ea.y + eb.y - Math.Abs(a.y - b.y);
                    if (px <= 0 || py <= 0) continue;
                    Vector3 p = transform.position;
                    if (px < py) { p.x += a.x < b.x ? -px : px; velocity.x = 0; }
                    else { p.y += a.y < b.y ? -py : py; velocity.y = 0; }
                    transform.position = p;
                }
            }
        }

        internal override void CopyTo(Component copy, Func<object, object> map)
        {
            Rigidbody2D r = (Rigidbody2D)copy;
            r.mass = mass; r.drag = drag; r.angularDrag = angularDrag; r.gravityScale = gravityScale;
            r.isKinematic = isKinematic; r.velocity = velocity; r.sleeping = sleeping;
        }
    }

    public static class Physics2D
    {
        /// <summary>
        /// Gravity here is a fixed y acceleration; in Unity Physics2D.gravity is a settable Vector2
        /// that defaults to (0, -9.81).
        /// </summary>
        public const float gravity = -9.81f;
        /// <summary>Every layer but 2 (Ignore Raycast).</summary>
        public const int DefaultRaycastLayers = ~(1 << 2);

        static List<Collider2D> All(int mask)
        {
            return Object.FindObjectsOfType<Collider2D>().Where(c => c.Usable && (mask & (1 << c.gameObject.layer)) != 0).ToList();
        }

        /// <summary>The collider under the point that is nearest the camera (lowest z); triggers count.</summary>
        public static Collider2D OverlapPoint(Vector2 point, int layerMask = DefaultRaycastLayers)
        {
            return All(layerMask).Where(c => c.OverlapPoint(point)).OrderBy(c => c.transform.position.z).FirstOrDefault();
        }

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask = DefaultRaycastLayers)
        {
            return All(layerMask).Where(c =>
            {
                Vector2 m = c.Center, e = c.Extents;
                float dx = Math.Max(Math.Abs(point.x - m.x) - e.x, 0), dy = Math.Max(Math.Abs(point.y - m.y) - e.y, 0);
                return dx * dx + dy * dy <= radius * radius;
            }).ToArray();
        }

        /// <summary>Moves the bodies; a body's solid box stops against solid colliders that have no body.</summary>
        internal static void Step(float dt)
        {
            List<Collider2D> all = All(-1);
            List<Collider2D> fixedColliders = all.Where(c => !c.isTrigger && c.rigidbody2D == null).ToList();
            foreach (Rigidbody2D body in all.Select(c => c.gameObject.rigidbody2D).Where(b => b != null).Distinct().ToList())
            {
                body.Step(dt, fixedColliders);
            }
        }
    }

    public struct RaycastHit
    {
        public Transform transform;
        public Collider collider;
        public float distance;
    }

    public class Collider : Component
    {
        public bool enabled = true;

        internal virtual bool Hit(Ray ray, float maxDistance, out float distance) { distance = 0; return false; }

        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            float d = 0;
            bool hit = enabled && gameObject.activeInHierarchy && Hit(ray, maxDistance, out d);
            hitInfo = hit ? new RaycastHit { transform = transform, collider = this, distance = d } : new RaycastHit();
            return hit;
        }

        internal override void CopyTo(Component copy, Func<object, object> map) { ((Collider)copy).enabled = enabled; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        /// <summary>The ray goes straight ahead (along z), as the camera's rays do.</summary>
        internal override bool Hit(Ray ray, float maxDistance, out float distance)
        {
            Vector3 c = transform.position, e = Vector3.Scale(size, transform.lossyScale) / 2;
            // ray.direction is never read, so every ray is tested along +z; Unity follows the
            // ray's direction.
            distance = c.z - Math.Abs(e.z) - ray.origin.z;
            return Math.Abs(ray.origin.x - c.x) <= Math.Abs(e.x) && Math.Abs(ray.origin.y - c.y) <= Math.Abs(e.y)
                   && distance >= 0 && distance <= maxDistance;
        }

        internal override void CopyTo(Component copy, Func<object, object> map)
        {
            ((BoxCollider)copy).size = size;
            base.CopyTo(copy, map);
        }
    }

    public static class Physics
    {
        /// <summary>The nearest enabled collider the ray meets.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            bool any = false;
            // No layer mask is checked, so colliders on the Ignore Raycast layer are hit too;
            // Unity's default mask skips them.
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                RaycastHit h;
                if (c.Raycast(ray, out h, maxDistance) && (!any || h.distance < hitInfo.distance)) { hitInfo = h; any = true; }
            }
            return any;
        }
    }
}
