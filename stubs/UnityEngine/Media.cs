// Stand-in for Unity's animation, audio and rendering: named parameters and states with no clips,
// sounds that are recorded and last their clip's length, blank sprites and materials.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        string state = "";
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && (bool)v; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public void Play(string stateName) { state = stateName; }
        /// <summary>
        /// The layer argument is ignored, so every layer reports the one state last set by Play.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo(state); }
        internal override void Cloned() { parameters = new Dictionary<string, object>(parameters); }
    }

    public struct AnimatorStateInfo
    {
        readonly string state;
        internal AnimatorStateInfo(string state) { this.state = state; }
        /// <summary>
        /// Only an exact match with the name given to Play counts here, whereas Unity also accepts
        /// the full path that includes the layer name.
        /// </summary>
        public bool IsName(string name) { return state == name; }
    }

    // A blank placeholder with a name and a length in seconds.
    public class AudioClip : Object
    {
        public float length;
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    public class AudioSource : Behaviour
    {
        // What this source has played, in order.
        public List<AudioClip> played = new List<AudioClip>();
        float until;
        public bool isPlaying { get { return Time.realtimeSinceStartup < until; } }
        // A disabled source plays nothing.
        public void PlayOneShot(AudioClip clip)
        {
            if (!isActiveAndEnabled || clip == null) return;
            played.Add(clip);
            until = System.Math.Max(until, Time.realtimeSinceStartup + clip.length);
        }
        internal override void Cloned() { played = new List<AudioClip>(); until = 0; }
    }

    public class Sprite : Object { public Sprite(string name) { this.name = name; } }
    public class Material : Object { public Material(string name) { this.name = name; } }

    public class Renderer : Behaviour { public Material material; }
    public class SkinnedMeshRenderer : Renderer { }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }

    public enum KeyCode { None, Space, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }

    // The host sets the touches, the held keys and the mouse buttons; a key is "down" in the frame it
    // goes down.
    public static class Input
    {
        static List<Touch> touches = new List<Touch>();
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
        static bool[] mouse = new bool[3];

        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetMouseButton(int button) { return mouse[button]; }

        public static void SetTouches(params Touch[] t) { touches = new List<Touch>(t); }
        public static void SetKey(KeyCode key, bool isHeld)
        {
            if (isHeld && held.Add(key)) pressed.Add(key);
            if (!isHeld) held.Remove(key);
        }
        public static void SetMouseButton(int button, bool isHeld) { mouse[button] = isHeld; }
        internal static void BeginFrame() { down = pressed; pressed = new HashSet<KeyCode>(); }
        internal static void EndFrame() { down.Clear(); }
        internal static void Clear() { touches.Clear(); held.Clear(); down.Clear(); pressed.Clear(); mouse = new bool[3]; }
    }
}
