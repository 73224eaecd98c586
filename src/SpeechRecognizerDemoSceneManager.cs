using UnityEngine;

/// <summary>
/// Bridge between Dialogue and the device's speech recognizer: Dialogue's "s", "p", "e" and "d" drive the
/// recognizer, and what it hears comes back as a status word and the alternatives.
/// </summary>
public class SpeechRecognizerDemoSceneManager : MonoBehaviour
{
    public delegate void result(string[] answers);
    public static event result Onresult;

    public delegate void message(string status);
    public static event message Onmes;

    void OnEnable()
    {
        Dialogue.ongettingSpeech += handleSpeech;
    }

    void OnDisable()
    {
        Dialogue.ongettingSpeech -= handleSpeech;
    }

    void handleSpeech(string mode)
    {
        switch (mode)
        {
            case "s":
                SpeechRecognizer.StartListening(results, error);
                break;
            case "p":
            case "e":
                SpeechRecognizer.StopListening();
                break;
            case "d":
                SpeechRecognizer.Destroy();
                break;
        }
    }

    void results(string[] answers)
    {
        // Dialogue reads the status before the answers.
        Onmes("ok");
        Onresult(answers);
    }

    void error(SpeechError err)
    {
        switch (err)
        {
            case SpeechError.NoSpeech: Onmes("notalkErr"); break;
            case SpeechError.NoMatch: Onmes("badtalkErr"); break;
            case SpeechError.Audio: Onmes("recErr"); break;
            case SpeechError.Client: Onmes("cliErr"); break;
            case SpeechError.Permission: Onmes("permisErr"); break;
            case SpeechError.Network: Onmes("intErr"); break;
            case SpeechError.Busy: Onmes("busyErr"); break;
            case SpeechError.Server: Onmes("servErr"); break;
        }
    }
}
