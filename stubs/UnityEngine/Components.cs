// A stand-in for the Unity engine: the value types, rendering, audio and UI components that the
// scripts use, holding their values and drawing or playing nothing. It is not Unity.
using System.Globalization;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public class SpriteRenderer : Component
    {
        public bool enabled = true;
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1f;
    }

    /// <summary>A clip of silence: only its name and length.</summary>
    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = lengthSamples / (float)frequency };
    }

    /// <summary>Plays nothing aloud: a clip counts as playing until its length has passed since Play.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool playOnAwake = true;
        float playedAt = float.NegativeInfinity;

        public bool isPlaying => clip != null && Time.time < playedAt + clip.length;

        public void Play() => playedAt = Time.time;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = string.Empty;
    }

    public class Slider : Component
    {
        public float value;
    }

    public class Toggle : Component
    {
        public bool isOn;
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Here only so that the namespace exists for the scripts that import it; no script calls it.</summary>
    public static class SceneManager
    {
    }
}
