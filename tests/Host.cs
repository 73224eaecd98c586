using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the host's part for the tests: a clean engine and clean script statics per test, objects built
/// as a scene holds them, fields set before activation as the Inspector does, frames, touches and saves.
/// </summary>
public abstract class Host
{
    static readonly string[] Scenes = { "Menu", "posttask", "sc1", "sc2", "sc3", "Tutorial", "Shop", "terrain", "Top" };

    protected Host() => Open("Menu");

    /// <summary>A clean engine whose active scene is this one.</summary>
    protected static void Open(string scene)
    {
        Engine.Reset(Scenes.Where(s => s == scene).Concat(Scenes.Where(s => s != scene)).ToArray());
        foreach (var field in typeof(LevelManager).Assembly.GetTypes()
                     .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                     .Where(f => !f.IsLiteral && !f.IsInitOnly))
            field.SetValue(null, null);
    }

    protected static string ActiveScene => SceneManager.GetActiveScene().name;

    protected static GameObject Obj(string name, Transform parent = null)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent, false);
        return go;
    }

    protected static T Ui<T>(string name, Transform parent) where T : Component, new() => Obj(name, parent).AddComponent<T>();

    /// <summary>A script whose Inspector fields are set before it wakes.</summary>
    protected static T Script<T>(string name, Action<T> inspector = null, Transform parent = null) where T : MonoBehaviour, new()
    {
        var go = Obj(name, parent);
        go.SetActive(false);
        var script = go.AddComponent<T>();
        inspector?.Invoke(script);
        go.SetActive(true);
        return script;
    }

    protected static AudioClip Clip(string name, float seconds = 1f) => AudioClip.Create(name, (int)(seconds * 1000), 1, 1000, false);

    protected static AudioSource Speaker(string name = "speaker", Transform parent = null) => Obj(name, parent).AddComponent<AudioSource>();

    protected static void Save(string level, string milestone) =>
        PlayerPrefs.SetString("player", JsonUtility.ToJson(new Playerstat { username = "kid", level = level, milestone = milestone, age = "7-15" }));

    protected static Playerstat Record => JsonUtility.FromJson<Playerstat>(PlayerPrefs.GetString("player"));

    protected static void Run(float seconds) => Engine.Run(seconds);

    /// <summary>Runs frames until the condition holds; the simulated seconds that took.</summary>
    protected static float Until(Func<bool> done, float limit = 20f)
    {
        float start = Time.time;
        while (!done() && Time.time - start < limit) Engine.Frame();
        return Time.time - start;
    }

    /// <summary>A camera tagged MainCamera at the origin, looking along +z.</summary>
    protected static Camera MainCamera(string name = "Main Camera")
    {
        var cam = Obj(name);
        cam.tag = "MainCamera";
        return cam.AddComponent<Camera>();
    }

    /// <summary>An item ahead of the main camera at this distance, hit by a touch at the screen centre.</summary>
    protected static GameObject Item(string name, float distance, string tag = "sm")
    {
        var go = Obj(name);
        go.tag = tag;
        go.transform.position = new Vector3(0, 0, distance);
        go.AddComponent<BoxCollider>();
        return go;
    }

    /// <summary>One finger on the screen centre for this long, in frames of this length, then lifted.</summary>
    protected static void Touch(float seconds, float frame = 0.1f)
    {
        var centre = new Vector2(Screen.width / 2f, Screen.height / 2f);
        for (float held = frame; held < seconds; held += frame)
        {
            Input.touches = new[] { new UnityEngine.Touch { position = centre, phase = TouchPhase.Stationary, deltaTime = frame } };
            Engine.Frame(frame);
        }
        Input.touches = new[] { new UnityEngine.Touch { position = centre, phase = TouchPhase.Ended, deltaTime = frame } };
        Engine.Frame(frame);
        Input.touches = new UnityEngine.Touch[0];
    }

    /// <summary>The terrain scene's TerrainLevel with its boxes, texts, car and barn camera.</summary>
    protected static TerrainLevel Terrain()
    {
        var barn = Obj("BarnCam");
        barn.SetActive(false);
        return Script<TerrainLevel>("TerrainLevel", t =>
        {
            (t.dBox, t.cardBox) = (Obj("dbox").AddComponent<Animator>(), Obj("carbox").AddComponent<Animator>());
            (t.DboxText, t.carboxText) = (Ui<UnityEngine.UI.Text>("dboxText", null), Ui<UnityEngine.UI.Text>("carboxText", null));
            (t.car, t.BarnCam, t.speaker, t.terrainbg) = (Obj("car").transform, barn.transform, Speaker(), Clip("terrainbg", 60));
        });
    }

    /// <summary>The bus's trigger collider.</summary>
    protected static Collider Bus(Transform parent = null) => Obj("colider", parent).AddComponent<BoxCollider>();

    protected static void Enter(Component trigger, Collider other) => trigger.gameObject.SendMessage("OnTriggerEnter", other);

    protected static void Exit(Component trigger, Collider other) => trigger.gameObject.SendMessage("OnTriggerExit", other);

    /// <summary>The three life icons under lifepanel and their manager.</summary>
    protected static GameprogressManager Lives()
    {
        var panel = Obj("lifepanel").transform;
        for (int i = 1; i < 4; i++) Ui<UnityEngine.UI.Image>("life" + i, panel);
        return Script<GameprogressManager>("progress", g => (g.lifepanel, g.corr, g.incorr) = (panel, new Sprite(), new Sprite()));
    }

    protected static Sprite[] Icons(GameprogressManager lives) =>
        Enumerable.Range(1, 3).Select(i => lives.lifepanel.Find("life" + i).GetComponent<UnityEngine.UI.Image>().sprite).ToArray();

    protected static bool Played(AudioSource source, AudioClip clip) => source.clip == clip && source.isPlaying;
}
