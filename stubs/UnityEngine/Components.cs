// Stand-in for the Unity engine's components: no rendering, no physics engine, no audio device.
// Sprites and clips are blank placeholders with a name; what an AudioSource plays is written down for the host to print.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        [NonSerialized] Material ownMaterial;

        public Material material
        {
            get { return ownMaterial ?? (ownMaterial = new Material()); }
            set { ownMaterial = value; }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class CanvasGroup : Component
    {
        float alphaValue = 1f;

        public float alpha
        {
            get { return alphaValue; }
            set { alphaValue = Math.Clamp(value, 0f, 1f); }
        }
    }

    public class Collider2D : Behaviour
    {
        public virtual bool OverlapPoint(Vector2 point) => false;
    }

    // a box of a set size around its object
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);

        public override bool OverlapPoint(Vector2 point)
        {
            Vector3 center = transform.position;
            // The box ignores any offset and the object's rotation and scale, unlike Unity's
            // BoxCollider2D, whose box follows all three.
            return Math.Abs(point.x - center.x) <= size.x / 2 && Math.Abs(point.y - center.y) <= size.y / 2;
        }
    }

    public static class Physics2D
    {
        public static Collider2D OverlapPoint(Vector2 point)
        {
            return Player.Active().SelectMany(go => go.GetComponents<Collider2D>()).FirstOrDefault(collider => collider.OverlapPoint(point));
        }
    }

    // an orthographic camera over a 16:9 screen
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        /// <summary>
        /// A fixed 1920 by 1080 screen, where Unity reports the camera's actual pixel size.
        /// </summary>
        public int pixelWidth = 1920;
        public int pixelHeight = 1080;

        public static Camera main => Player.Active().Select(go => go.GetComponent<Camera>()).FirstOrDefault(camera => camera != null);

        float UnitsPerPixel => 2f * orthographicSize / pixelHeight;

        public Vector3 ScreenToWorldPoint(Vector3 screen)
        {
            Vector3 center = transform.position;
            return new Vector3(center.x + (screen.x - pixelWidth / 2f) * UnitsPerPixel, center.y + (screen.y - pixelHeight / 2f) * UnitsPerPixel, screen.z + center.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 world)
        {
            Vector3 center = transform.position;
            return new Vector3((world.x - center.x) / UnitsPerPixel + pixelWidth / 2f, (world.y - center.y) / UnitsPerPixel + pixelHeight / 2f, world.z - center.z);
        }
    }

    public class AudioSource : Behaviour
    {
        // what was played, in turn, until the host reads it
        public static readonly List<string> played = new List<string>();

        public AudioClip clip;
        public bool loop;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
            played.Add(clip == null ? "(no clip)" : clip.name);
        }

        public void Pause()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            played.Add(oneShot.name);
        }
    }
}
