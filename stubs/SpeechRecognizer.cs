// Stand-in for the device's speech recognizer (microphone and speech to text), not a recognizer. Once
// started it reports the alternatives, or the error, that the host says were heard.
using System;

namespace UnityEngine
{
    public enum SpeechError { NoSpeech, NoMatch, Audio, Client, Permission, Network, Busy, Server }

    public static class SpeechRecognizer
    {
        static Action<string[]> onResults;
        static Action<SpeechError> onError;

        public static bool listening { get; private set; }

        public static void StartListening(Action<string[]> results, Action<SpeechError> error)
        {
            onResults = results;
            onError = error;
            listening = true;
        }

        public static void StopListening() => listening = false;

        /// <summary>Stops and lets go of the listener.</summary>
        public static void Destroy()
        {
            listening = false;
            onResults = null;
            onError = null;
        }

        /// <summary>Host: the player said something, heard as these alternatives, best first.</summary>
        public static void Hear(params string[] alternatives)
        {
            if (!listening) return;
            listening = false;
            onResults(alternatives);
        }

        /// <summary>Host: listening ended in this error.</summary>
        public static void Fail(SpeechError error)
        {
            if (!listening) return;
            listening = false;
            onError(error);
        }
    }
}
