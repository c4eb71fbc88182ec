// Stand-in for Unity's built-in components: they hold the state the scripts set, so it can be read
// back; nothing is rendered, heard or simulated.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        // The first enabled camera tagged "MainCamera" on an active object.
        public static Camera main
        {
            get { return GameObject.all.Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
        }
    }

    public class Canvas : Behaviour { }

    public class AudioListener : Behaviour
    {
        public static float volume = 1;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { bool value; return bools.TryGetValue(name, out value) && value; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class CharacterController : Collider { }

    public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
        public RigidbodyConstraints constraints;
    }

    public class Material
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public void SetColor(string name, Color color) { colors[name] = color; }
        public Color GetColor(string name) { Color color; colors.TryGetValue(name, out color); return color; }
        public void SetTextureOffset(string name, Vector2 offset) { offsets[name] = offset; }
        public Vector2 GetTextureOffset(string name) { Vector2 offset; offsets.TryGetValue(name, out offset); return offset; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        // Each renderer has a material of its own.
        public Material material { get; set; } = new Material();
    }

    public class SkinnedMeshRenderer : Renderer { }

    // Made by the host when it raises OnCollisionEnter.
    public class Collision
    {
        public GameObject gameObject { get; private set; }
        public Vector3 relativeVelocity { get; private set; }
        public Collision(GameObject gameObject, Vector3 relativeVelocity = default(Vector3))
        {
            this.gameObject = gameObject;
            this.relativeVelocity = relativeVelocity;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        // The alpha the last cross-fade goes to.
        public float alpha { get; private set; } = 1;
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { this.alpha = alpha; }
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}
