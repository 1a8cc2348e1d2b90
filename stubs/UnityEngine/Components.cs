// Stand-in for the Unity engine (not rebuilt): the components and values that the scripts use.
// Sounds and particles only print what plays; materials and controllers are named placeholders.
using System;

namespace UnityEngine
{
    public class Material : Object { }
    public class RuntimeAnimatorController : Object { }

    public class Renderer : Component { public Material material; }
    public class Animator : Component { public RuntimeAnimatorController runtimeAnimatorController; }
    public class Collider : Component { }
    /// <summary>
    /// In this stub a Collision is a plain class whose gameObject the host sets. In Unity the
    /// physics engine creates Collision objects, and their gameObject is read-only.
    /// </summary>
    public class Collision { public GameObject gameObject; }

    public class AudioSource : Component
    {
        public void Play() => Debug.Log(gameObject.name + ": sound plays");
    }

    public class ParticleSystem : Component
    {
        public void Play() => Debug.Log(gameObject.name + ": particles play");
    }

    public static class AudioListener { public static float volume = 1; }

    public class SerializeField : Attribute { }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text = ""; }
    public class Button : Component { public bool interactable = true; }
    public class Image : Component { public float fillAmount = 1; public Color color = new Color(1, 1, 1, 1); }
}

namespace UnityEngine.SceneManagement { }
