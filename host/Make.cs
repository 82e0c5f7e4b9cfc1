// The host's part of a scene: placing objects, blank placeholder prefabs and HUD textures, as a designer does in the editor.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.StandIn;

namespace Host
{
    public static class Make
    {
        public static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, string tag = null, Transform parent = null)
        {
            var go = new GameObject(name);
            if (tag != null) go.tag = tag;
            if (parent != null) go.transform.parent = parent;
            go.transform.position = new Vector3(x, y, z);
            return go;
        }

        /// <summary>An object with a box collider, and a Rigidbody without gravity when body is true.</summary>
        public static GameObject Box(string name, Vector3 at, Vector3 size, bool trigger = false, bool body = false, string tag = null, Transform parent = null)
        {
            var go = Obj(name, at.x, at.y, at.z, tag, parent);
            Solid(go, size, trigger, body);
            return go;
        }

        public static Collider Solid(GameObject go, Vector3 size, bool trigger = false, bool body = false)
        {
            var c = go.AddComponent<Collider>();
            c.size = size;
            c.isTrigger = trigger;
            if (body) go.AddComponent<Rigidbody>().useGravity = false;
            return c;
        }

        /// <summary>A blank placeholder prefab (missing art): optionally with a Rigidbody and a collider.</summary>
        public static GameObject Prefab(string name, bool body = false, bool box = false, string tag = null)
        {
            var go = Runtime.Prefab(name);
            if (tag != null) go.tag = tag;
            if (box) go.AddComponent<Collider>().size = Vector3.one;
            if (body) go.AddComponent<Rigidbody>().useGravity = false;
            return go;
        }

        /// <summary>A HUD texture at viewport (0.5, 0.5) with the given pixel inset.</summary>
        public static GUITexture Gui(string name, float x, float y, float w, float h, Transform parent = null)
        {
            var go = Obj(name, 0.5f, 0.5f, 0, null, parent);
            var g = go.AddComponent<GUITexture>();
            g.pixelInset = new Rect(x, y, w, h);
            return g;
        }

        public static Texture Tex(string name, int w = 64, int h = 64)
        {
            return new Texture { name = name, width = w, height = h };
        }

        /// <summary>Sets a script's inspector field, where the script has one of that name and a fitting type.</summary>
        public static void Set(object c, string field, object value)
        {
            var f = c.GetType().GetField(field, BindingFlags.Public | BindingFlags.Instance);
            if (f == null) return;
            if (f.FieldType.IsInstanceOfType(value)) f.SetValue(c, value);
            else if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(f.FieldType)) f.SetValue(c, Convert.ChangeType(value, f.FieldType));
        }

        public static Vector3 V(float x, float y, float z) { return new Vector3(x, y, z); }
    }
}
