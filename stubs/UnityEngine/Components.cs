// Engine stand-in: plain holders for what the scripts set on animations, sound, renderers, meshes,
// particles and the UI. Nothing is drawn or heard; an Animation records the clip played and its
// speeds, and UI buttons keep their onClick listeners so that the host can click them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AnimationState
    {
        public string name;
        public float speed = 1;
        public float time;
        public WrapMode wrapMode;
    }
    public enum WrapMode { Default, Once, Loop, PingPong, ClampForever }

    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        /// <summary>The clip last played, and every clip played, in order.</summary>
        public string playing;
        public List<string> played = new List<string>();
        public WrapMode wrapMode;
        public AnimationState this[string clip]
        {
            get
            {
                // An unknown clip name gets a new state here; Unity gives null for a name that the
                // component has no clip for.
                if (!states.TryGetValue(clip, out var s)) states = new Dictionary<string, AnimationState>(states) { [clip] = s = new AnimationState { name = clip } };
                return s;
            }
        }
        public bool Play() { return Play(playing ?? "default"); }
        /// <summary>
        /// Any name is accepted and gives true; Unity gives false when the Animation has no clip of
        /// that name.
        /// </summary>
        public bool Play(string clip)
        {
            playing = clip;
            played = new List<string>(played) { clip };
            return true;
        }
        public void CrossFade(string clip) { Play(clip); }
        public void Stop() { playing = null; }
        public bool IsPlaying(string clip) { return playing == clip; }
        public bool isPlaying { get { return playing != null; } }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public float pitch = 1;
        public bool loop;
        public bool mute;
        public bool playOnAwake = true;
        public AudioClip clip;
        public bool isPlaying;
        public int plays;
        public void Play() { isPlaying = true; plays++; }
        public void Play(ulong delay) { Play(); }
        public void PlayOneShot(AudioClip c) { plays++; }
        public void PlayOneShot(AudioClip c, float volumeScale) { plays++; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        /// <summary>
        /// Both overloads do nothing here; Unity makes a temporary object whose AudioSource plays
        /// the clip at that point and is destroyed when it ends.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip c, Vector3 position) { }
        public static void PlayClipAtPoint(AudioClip c, Vector3 position, float volume) { }
    }

    public static class AudioListener
    {
        public static float volume = 1;
        public static bool pause;
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public byte[] data = new byte[0];
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public bool LoadImage(byte[] bytes)
        {
            data = bytes ?? new byte[0];
            // a PNG's header gives its size
            if (data.Length >= 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
            {
                width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
                height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
            }
            // Nothing is decoded, and any non-empty byte array gives true, image or not; Unity
            // decodes PNG or JPG data and gives false when it cannot.
            return data.Length > 0;
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        public Vector2 mainTextureOffset;
        public Vector2 mainTextureScale = new Vector2(1, 1);
        public Material() { }
        public Material(Material source)
        {
            name = source.name; color = source.color; mainTexture = source.mainTexture;
            mainTextureOffset = source.mainTextureOffset; mainTextureScale = source.mainTextureScale;
        }
        public void SetTextureOffset(string property, Vector2 offset) { mainTextureOffset = offset; }
        public void SetTextureScale(string property, Vector2 scale) { mainTextureScale = scale; }
        public Vector2 GetTextureOffset(string property) { return mainTextureOffset; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial = new Material { name = "Default-Material" };
        Renderer copiedFor;
        /// <summary>As in Unity, the first read gives this renderer its own copy of the shared material.</summary>
        public Material material
        {
            get
            {
                if (copiedFor != this) { sharedMaterial = sharedMaterial == null ? new Material() : new Material(sharedMaterial); copiedFor = this; }
                return sharedMaterial;
            }
            set { sharedMaterial = value; copiedFor = null; }
        }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class Mesh : Object
    {
        public Mesh() { }
        public Mesh(string name) { this.name = name; }
    }
    public class MeshFilter : Component
    {
        public Mesh sharedMesh;
        /// <summary>
        /// Gives sharedMesh itself; on the first read, Unity's getter gives the filter its own copy
        /// of the shared mesh.
        /// </summary>
        public Mesh mesh { get { return sharedMesh; } set { sharedMesh = value; } }
    }

    public class ParticleEmitter : Component
    {
        public bool emit = true;
        public bool enabled = true;
        public float minEmission, maxEmission;
    }

    public class Canvas : Behaviour { }

    public class Light : Behaviour
    {
        public float intensity = 1;
        public Color color = Color.white;
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<Action> listeners = new List<Action>();
        public void AddListener(Action call) { listeners.Add(call); }
        public void RemoveAllListeners() { listeners.Clear(); }
        /// <summary>Calls every listener; a listener's exception is logged, as Unity's event system does.</summary>
        public void Invoke()
        {
            foreach (var l in listeners.ToList())
            {
                try { l(); }
                catch (Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }
            }
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }
    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
        public bool supportRichText = true;
    }
    public class Image : Graphic
    {
        public float fillAmount = 1;
    }
    public class RawImage : Graphic
    {
        public Texture texture;
    }
    public class Button : Behaviour
    {
        public bool interactable = true;
        public Button.ButtonClickedEvent onClick = new ButtonClickedEvent();
        public class ButtonClickedEvent : UnityEvent { }
    }
    public class InputField : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Application.LoadLevel(sceneName); }
        public static void LoadScene(int sceneBuildIndex) { Application.LoadLevel(sceneBuildIndex); }
    }
}
