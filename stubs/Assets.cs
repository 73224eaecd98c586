// Stand-in for Unity's sound, animation and art types (UnityEngine), not Unity itself. Nothing is heard
// or drawn: a source remembers the clip it plays and for how long, an animator its parameters.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    public class AudioSource : Behaviour
    {
        AudioClip playing;
        double startedAt;

        public AudioClip clip;
        public float pitch = 1f;

        public void Play()
        {
            playing = clip;
            startedAt = Engine.now;
        }

        /// <summary>True while the clip last played is still on and has not run to its end.</summary>
        public bool isPlaying => clip != null && (object)playing == clip && Engine.now < startedAt + clip.length;
    }

    public class AnimationClip : Object
    {
        public float length;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();

        public void SetInteger(string name, int value) => integers[name] = value;
        public int GetInteger(string name) => integers.TryGetValue(name, out int v) ? v : 0;
    }

    public class Sprite : Object { }

    public class Material : Object { }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
    }

    /// <summary>Finds an asset by its path, without the extension, in the Resources folder the build copies
    /// beside the program; nothing is decoded: a name found loads one blank object of the asked type, and
    /// a name not found loads null.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object, new()
        {
            var folder = Path.GetDirectoryName(Path.Combine(AppContext.BaseDirectory, "Resources", path));
            if (!Directory.Exists(folder) || Directory.GetFiles(folder, Path.GetFileName(path) + ".*").Length == 0) return null;
            if (!loaded.TryGetValue(path, out var o)) loaded[path] = o = new T { name = path };
            return (T)o;
        }
    }
}
