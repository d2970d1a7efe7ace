// Stand-in for Unity's UnityEngine rendering, text, audio, animation and GUILayout; what a device would show or play is printed as one line.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public Color GetColor(string propertyName)
        {
            Color value;
            return colors.TryGetValue(propertyName, out value) ? value : Color.white;
        }

        public void SetColor(string propertyName, Color value)
        {
            colors[propertyName] = value;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    [RequireComponent(typeof(Renderer))]
    public class TextMesh : Component
    {
        public string text = "";
    }

    public class GUIText : Behaviour
    {
        public string text = "";
    }

    public class AudioClip : Object
    {
    }

    public class AnimationClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;

        public bool isPlaying { get; private set; }

        /// <summary>
        /// Only isPlaying is set and a line printed; isPlaying stays true until Pause or Stop. In
        /// Unity it turns false by itself when a clip that does not loop ends.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("play: " + name + " " + (clip == null ? "" : clip.name));
        }

        public void Pause()
        {
            isPlaying = false;
            Console.WriteLine("pause: " + name);
        }

        public void Stop()
        {
            isPlaying = false;
            Console.WriteLine("stop: " + name);
        }

        public void PlayOneShot(AudioClip clip)
        {
            PlayClipAtPoint(clip, transform.position);
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Console.WriteLine("sound: " + clip.name);
        }
    }

    public enum WrapMode { Default = 0, ClampForever = 8 }

    public class AnimationState
    {
        public float speed = 1;
        public WrapMode wrapMode;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playing;

        public AnimationState this[string name]
        {
            // Any name gets a new state here, even with no clip behind it; Unity's indexer gives
            // null for a name with no clip.
            get
            {
                if (!states.ContainsKey(name))
                    states[name] = new AnimationState();
                return states[name];
            }
        }

        public void CrossFade(string animation)
        {
            playing = animation;
        }

        public bool IsPlaying(string name)
        {
            return playing == name;
        }
    }

    /// <summary>
    /// Keeps what the last OnGUI pass drew, a row per Label or Button or per horizontal group.
    /// </summary>
    public static class GUILayout
    {
        internal static readonly List<List<string>> rows = new List<List<string>>();
        internal static string pendingClick;
        static bool horizontal;

        public static void Label(string text)
        {
            Draw(text);
        }

        /// <summary>
        /// True once, in the pass after the host asked for a click on this text.
        /// </summary>
        public static bool Button(string text)
        {
            Draw("[" + text + "]");
            if (text != pendingClick)
                return false;
            pendingClick = null;
            return true;
        }

        public static void BeginHorizontal()
        {
            rows.Add(new List<string>());
            horizontal = true;
        }

        public static void EndHorizontal()
        {
            horizontal = false;
        }

        static void Draw(string text)
        {
            if (!horizontal)
                rows.Add(new List<string>());
            rows[rows.Count - 1].Add(text);
        }
    }
}
