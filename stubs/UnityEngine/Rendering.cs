// Stand-in for the Unity engine: camera, renderers, sprites, particles, GUIText and sound. Nothing is
// drawn or heard; what the scripts read back (visibility, colours, lengths) is kept.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public float aspect => (float)Screen.width / Screen.height;
        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            Vector3 p = transform.position;
            return new Vector3(p.x + (v.x - 0.5f) * 2 * orthographicSize * aspect, p.y + (v.y - 0.5f) * 2 * orthographicSize, p.z + v.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 p = transform.position;
            return new Vector3(((w.x - p.x) / (2 * orthographicSize * aspect) + 0.5f) * Screen.width,
                ((w.y - p.y) / (2 * orthographicSize) + 0.5f) * Screen.height, w.z - p.z);
        }
    }

    public class Sprite : Object
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Renderer : Component
    {
        public bool enabled = true;

        /// <summary>True while the object's bounds meet the main camera's view.</summary>
        public bool isVisible
        {
            get
            {
                Camera cam = Camera.main;
                if (!enabled || cam == null) return false;
                Vector2 size = (this as SpriteRenderer)?.sprite?.size ?? new Vector2(1, 1);
                Vector3 p = transform.position, s = transform.localScale, c = cam.transform.position;
                float halfW = cam.orthographicSize * cam.aspect, halfH = cam.orthographicSize;
                // Rotation is ignored and only the main camera counts; Unity reports whether any
                // camera rendered the object.
                return Math.Abs(p.x - c.x) < halfW + Math.Abs(size.x * s.x) / 2 && Math.Abs(p.y - c.y) < halfH + Math.Abs(size.y * s.y) / 2;
            }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class ParticleSystem : Component
    {
        public float startLifetime = 1;
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Texture2D : Object
    {
        /// <summary>
        /// Width and height are ignored and every texture is named "texture"; Unity keeps the size.
        /// </summary>
        public Texture2D(int width, int height) { name = "texture"; }
    }

    public class GUIText : Behaviour
    {
        public string text = "";
        public int fontSize;
        public Vector2 pixelOffset;
        public Material material = new Material();
        internal override void Cloned() { material = new Material { color = material.color }; }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool playOnAwake = true;
        float startedAt = float.NegativeInfinity;
        public bool isPlaying => clip != null && Engine.RealTime - startedAt < clip.length;
        public void Play() { startedAt = Engine.RealTime; }
        internal override void EngineAwake() { if (playOnAwake) Play(); }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Engine.Sounds.Add(clip?.name ?? "(no clip)");
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1;
    }
}
