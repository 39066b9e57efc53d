// Stand-in for the Unity engine (not Unity's code): an orthographic camera that converts between
// screen pixels and world units, and renderers that draw nothing but know whether the camera sees them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5;
        public float aspect { get { return (float)Screen.width / Screen.height; } }

        /// <summary>The active camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                GameObject g = GameObject.FindWithTag("MainCamera");
                return g == null ? null : g.GetComponent<Camera>();
            }
        }

        float UnitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / UnitsPerPixel + Screen.width / 2f, (p.y - c.y) / UnitsPerPixel + Screen.height / 2f, p.z - c.z);
        }

        public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), Vector3.forward); }

        /// <summary>Whether a box of that size (world units) at that point meets the view.</summary>
        internal bool Sees(Vector3 center, Vector2 size)
        {
            Vector3 c = transform.position;
            return Math.Abs(center.x - c.x) < orthographicSize * aspect + size.x / 2 && Math.Abs(center.y - c.y) < orthographicSize + size.y / 2;
        }

        internal override void CopyTo(Component copy, Func<object, object> map)
        {
            Camera c = (Camera)copy;
            c.orthographic = orthographic;
            c.orthographicSize = orthographicSize;
            base.CopyTo(copy, map);
        }
    }

    public class Material
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetFloat(string name, float value) { floats[name] = value; }
    }

    public class Renderer : Component
    {
        Material _material;
        public Material material { get { return _material ?? (_material = new Material()); } }
        /// <summary>Whether the main camera saw it in the last frame.</summary>
        public bool isVisible { get; internal set; }
    }

    /// <summary>A blank picture of a size in world units.</summary>
    public class Sprite : Object
    {
        public Vector2 size;
        public Sprite(string name, float width, float height) { this.name = name; size = new Vector2(width, height); }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;

        internal Vector2 Size
        {
            get { Vector3 s = transform.lossyScale; return new Vector2(Math.Abs(sprite.size.x * s.x), Math.Abs(sprite.size.y * s.y)); }
        }

        internal override void CopyTo(Component copy, Func<object, object> map) { ((SpriteRenderer)copy).sprite = sprite; }
    }
}
