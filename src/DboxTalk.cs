using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays a voice line in the shop at level L1 milestone 3; survives scene loads.
/// </summary>
public class DboxTalk : MonoBehaviour {
    private string level;
    private string milestone;
    private string scene;

    public AudioClip hardhat;
    public AudioSource speaker;

    // Use this for initialization
    void Start () {
        // Requires a saved "player" record; if none exists FromJson yields null and reading level
        // throws.
        string json_p_s  = PlayerPrefs.GetString("player");
        Playerstat Playerstats =  JsonUtility.FromJson<Playerstat>(json_p_s);
        level = Playerstats.level;
        milestone = Playerstats.milestone;
        // The scene name is captured once, so after a scene load it still names the scene this
        // object started in.
        scene = SceneManager.GetActiveScene().name;
    }
    void Awake(){
        DontDestroyOnLoad(gameObject);
    }
    public void Talking(){
        if(scene == "Shop" && level == "L1" && milestone == "3"){
            speaker.clip  = hardhat;
            speaker.Play();
        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
