// Stand-in for the Unity engine: rendering, camera, audio and effect components as data holders; nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material sharedMaterial { get; set; }
        /// <summary>
        /// Returns the shared material itself. Unity's Renderer.material gives the renderer its own
        /// copy of the material on first access, so in this stub changes made through it reach
        /// every renderer that shares the material.
        /// </summary>
        public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
    }

    public class MeshRenderer : Renderer { }

    public sealed class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }
    }

    // A plain perspective model over the camera's rect of Screen.width x Screen.height.
    public sealed class Camera : Behaviour
    {
        /// <summary>
        /// Fixed in this stub. Unity exposes this distance as the settable nearClipPlane, whose
        /// default is 0.3, and rays from ScreenPointToRay start on that plane.
        /// </summary>
        const float Near = 0.3f;

        public float fieldOfView { get; set; } = 60f;
        public float farClipPlane { get; set; } = 1000f;
        public float orthographicSize { get; set; } = 5f;
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

        Rect PixelRect { get { Rect r = rect; return new Rect(r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height); } }
        float Aspect { get { Rect p = PixelRect; return p.height == 0f ? 1f : p.width / p.height; } }

        // the first enabled camera on an active object tagged MainCamera
        public static Camera main
        {
            get
            {
                foreach (Object o in Engine.FindActive(typeof(Camera)))
                {
                    var c = (Camera)o;
                    if (c.enabled && c.tag == "MainCamera") return c;
                }
                return null;
            }
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Rect p = PixelRect;
            float nx = (position.x - p.x) / p.width * 2f - 1f, ny = (position.y - p.y) / p.height * 2f - 1f;
            float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            var local = new Vector3(nx * tan * Aspect, ny * tan, 1f);
            Quaternion rot = transform.rotation;
            return new Ray(transform.position + rot * (local * Near), rot * local);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Rect p = PixelRect;
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float z = local.z == 0f ? 1E-06f : local.z;
            float nx = local.x / (z * tan * Aspect), ny = local.y / (z * tan);
            return new Vector3(p.x + (nx + 1f) * 0.5f * p.width, p.y + (ny + 1f) * 0.5f * p.height, local.z);
        }
    }

    public sealed class AudioListener : Behaviour { }

    // Playing is recorded: StandInPlayed lists each clip started (stand-in only).
    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool mute { get; set; }
        public readonly List<AudioClip> StandInPlayed = new List<AudioClip>();

        public void Play() { StandInPlayed.Add(clip); }
        public void PlayOneShot(AudioClip clip) { StandInPlayed.Add(clip); }
    }

    public sealed class TextMesh : Component
    {
        public string text { get; set; } = "";
    }

    public sealed class ParticleSystem : Component { }

    public sealed class GUIStyleState
    {
        public Color textColor { get; set; } = Color.black;
        public Texture2D background { get; set; }
    }

    public sealed class GUIStyle
    {
        public GUIStyleState normal { get; } = new GUIStyleState();
        public int fontSize { get; set; }
    }

    public sealed class GUISkin : Object
    {
        public GUIStyle label { get; } = new GUIStyle();
    }

    // Immediate-mode GUI draws nothing and is never clicked.
    public static class GUI
    {
        public static GUISkin skin { get; internal set; } = new GUISkin();
        public static bool Button(Rect position, string text) { return false; }
        public static void Label(Rect position, string text) { }
    }
}
