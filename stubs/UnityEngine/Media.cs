// Stand-in for the Unity engine and its renderer: assets (Sprite, Font, Material, AudioClip),
// audio sources, animators, renderers, camera and the UI (Text, Image, Slider, Button). Visible
// changes become screen lines.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { public Sprite(string name) { this.name = name; } }
    public class Font : Object { public Font(string name) { this.name = name; } }
    public class Material : Object
    {
        public Vector2 mainTextureScale;
        public Vector2 mainTextureOffset;
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public class AudioSource : Behaviour
    {
        static readonly List<AudioSource> playing = new List<AudioSource>();
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        [EngineState] float left;
        public bool isPlaying { get { return left > 0 && !destroyed; } }

        public void Play()
        {
            left = clip ? clip.length : 0f;
            if (!playing.Contains(this)) playing.Add(this);
            EngineHost.Show("sound " + (clip ? clip.name : "none"));
        }
        public void Stop() { left = 0; playing.Remove(this); }

        // Playback runs in real time at its pitch, so a pitch of 0 holds it in place.
        internal static void Advance(float dt)
        {
            foreach (AudioSource s in playing.ToArray())
            {
                s.left -= dt * System.Math.Abs(s.pitch);
                if (s.left <= 0 || s.destroyed) { s.left = 0; playing.Remove(s); }
            }
        }
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) { return state == name; }
    }

    public class Animator : Behaviour
    {
        [EngineState] string state = "";
        [EngineState] readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void Play(string stateName) { state = stateName; EngineHost.Show("anim " + name + ": " + stateName); }
        public void SetBool(string param, bool value) { bools[param] = value; EngineHost.Show("anim " + name + ": " + param + "=" + value); }
        /// <summary>
        /// The layer index is ignored here, so one state serves every layer, while Unity keeps a
        /// separate state for each layer.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { state = state }; }
    }

    public class Renderer : Behaviour { }

    public class SpriteRenderer : Renderer
    {
        Sprite current;
        public Color color = Color.white;
        public Vector2 size = new Vector2(1, 1);
        public Sprite sprite { get { return current; } set { if (current != value) EngineHost.Show("sprite " + name + " = " + (value ? value.name : "none")); current = value; } }
    }

    public class LineRenderer : Renderer
    {
        [EngineState] Vector3[] points = new Vector3[0];
        public Material sharedMaterial = new Material();
        public void SetVertexCount(int count) { System.Array.Resize(ref points, count); }
        public void SetPosition(int index, Vector3 position) { points[index] = position; }
    }

    public class ParticleSystem : Component
    {
        public Color startColor = Color.white;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
    }

    public class Text : Graphic
    {
        string value = "";
        public Font font;
        public string text
        {
            get { return value; }
            set { if (this.value != value) EngineHost.Show("text " + name + " = " + value); this.value = value; }
        }
    }

    public class Image : Graphic
    {
        Sprite current;
        public Sprite sprite { get { return current; } set { if (current != value) EngineHost.Show("sprite " + name + " = " + (value ? value.name : "none")); current = value; } }
    }

    // A change of value, by a drag or from a script, fires onValueChanged, as Unity's slider does.
    public class Slider : Behaviour
    {
        float current;
        public SliderEvent onValueChanged = new SliderEvent();
        public float value
        {
            get { return current; }
            // Any float is stored as given, while Unity's Slider first clamps the value to its
            // minValue and maxValue range (0 to 1 by default).
            set { if (current == value) return; current = value; onValueChanged.Invoke(value); }
        }
        public class SliderEvent : UnityEngine.Events.UnityEvent<float> { }
    }

    /// <summary>
    /// The body is empty in this stub, so there is no onClick event, unlike Unity's Button, which
    /// invokes onClick when it is pressed.
    /// </summary>
    public class Button : Behaviour { }
}

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() { return new T { name = typeof(T).Name }; }
    }
}
