// Stand-in for Unity's renderers, audio, animation and text components (UnityEngine: Renderer,
// SpriteRenderer, ParticleSystem, TextMesh, AudioSource, AudioClip, AudioListener, Animator,
// Animation). Nothing is drawn or heard: each keeps the state the scripts set, for the host to read.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public string sortingLayerName = "Default";
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class ParticleSystemRenderer : Renderer { }
    public class MeshRenderer : Renderer { }

    public class ParticleSystem : Component
    {
        public int playCount;
        public bool isPlaying { get; private set; }
        internal override void OnAdded() { if (GetComponent<Renderer>() == null) gameObject.AddComponent<ParticleSystemRenderer>(); }
        public void Play() { isPlaying = true; playCount++; }
        public void Stop() { isPlaying = false; }
    }

    public class TextMesh : Component
    {
        public string text = string.Empty;
        public Color color = Color.white;
    }

    public class AudioClip : Object
    {
        public int samples, channels, frequency;
        public float length => frequency > 0 ? (float)samples / frequency : 0;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency };
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        /// <summary>Plays when the source or its object becomes active; stops when either is switched off.</summary>
        public bool playOnAwake;
        float startedAt = -1;

        /// <summary>Plays to the clip's end; a disabled source or one on an inactive object does not play.</summary>
        public bool isPlaying => startedAt >= 0 && clip != null && (loop || Time.time - startedAt < clip.length);

        public void Play()
        {
            if (!enabled || !gameObject.activeInHierarchy) { Debug.LogWarning("Can not play a disabled audio source"); return; }
            startedAt = Time.time;
        }

        public void Stop() => startedAt = -1;

        internal override void Switched(bool on)
        {
            if (!on) Stop();
            else if (playOnAwake && enabled) Play();
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Animator : Behaviour
    {
        public readonly List<string> triggers = new List<string>();
        public string lastTrigger => triggers.Count > 0 ? triggers[triggers.Count - 1] : null;
        public void SetTrigger(string name) => triggers.Add(name);
    }

    public class AnimationState
    {
        public string name;
        public float speed = 1;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public string lastPlayed;

        public AnimationState this[string name] =>
            states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState { name = name };

        public bool Play(string name) { lastPlayed = name; return true; }
    }
}
