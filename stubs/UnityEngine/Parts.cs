// A stand-in for the game engine (not the engine itself): parts with no behaviour of their own here.
// Animator values are kept for scripts and tests to read; no clip plays and nothing is heard or drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        Dictionary<string, object> values = new Dictionary<string, object>();
        public float speed = 1;

        public void SetBool(string name, bool value) { values[name] = value; }
        /// <summary>
        /// A trigger stays true until something sets it again, unlike Unity, where a transition
        /// that uses the trigger resets it.
        /// </summary>
        public void SetTrigger(string name) { values[name] = true; }
        public void SetFloat(string name, float value) { values[name] = value; }
        public void SetInteger(string name, int value) { values[name] = value; }
        public float GetFloat(string name) { return values.TryGetValue(name, out object v) ? (float)v : 0; }
        // HOST: reads back a bool, or whether a trigger was set.
        public bool GetBool(string name) { return values.TryGetValue(name, out object v) && (bool)v; }
        // HOST: reads back an integer.
        public int GetInteger(string name) { return values.TryGetValue(name, out object v) ? (int)v : 0; }

        internal override Component CloneFor(GameObject owner)
        {
            var c = (Animator)base.CloneFor(owner);
            c.values = new Dictionary<string, object>(values);
            return c;
        }
    }

    public class Animation : Behaviour { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float pitch = 1;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// PlayOneShot has an empty body here, unlike Unity, which plays the clip on this source
        /// scaled by volume.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volume = 1) { }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public void SetTextureOffset(string name, Vector2 offset) { offsets[name] = offset; }
        // HOST: reads back a texture offset.
        public Vector2 GetTextureOffset(string name) { return offsets.TryGetValue(name, out Vector2 v) ? v : new Vector2(0, 0); }
    }

    public class Renderer : Component
    {
        public Material[] materials = { new Material() };
        /// <summary>
        /// Reading material returns the array's shared entry, unlike Unity, which gives this
        /// renderer its own copy of the material on first access.
        /// </summary>
        public Material material { get { return materials[0]; } set { materials[0] = value; } }

        internal override Component CloneFor(GameObject owner)
        {
            var c = (Renderer)base.CloneFor(owner);
            c.materials = (Material[])materials.Clone();
            return c;
        }
    }

    public class MeshRenderer : Renderer { }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }

    public enum EventTriggerType { PointerDown }

    public class EventTrigger : MonoBehaviour
    {
        public class TriggerEvent
        {
            readonly List<Action<BaseEventData>> listeners = new List<Action<BaseEventData>>();
            public void AddListener(Action<BaseEventData> call) { listeners.Add(call); }
            internal void Invoke(BaseEventData data) { foreach (var l in listeners.ToArray()) l(data); }
        }

        public class Entry
        {
            public EventTriggerType eventID;
            public TriggerEvent callback = new TriggerEvent();
        }

        public List<Entry> triggers = new List<Entry>();

        // As a touch on the button does.
        public void OnPointerDown(BaseEventData eventData)
        {
            foreach (Entry e in triggers.ToArray())
                if (e.eventID == EventTriggerType.PointerDown) e.callback.Invoke(eventData);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        internal static Scene active;

        public static Scene GetActiveScene() { return active; }

        // Done at the end of the frame: every object goes and the scene is built again.
        public static void LoadScene(int buildIndex) { Engine.pendingScene = buildIndex; }
        public static void LoadScene(string name) { LoadScene(Engine.scenes.FindIndex(s => s.name == name)); }
    }
}
