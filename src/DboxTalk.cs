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
        // Read again by each Talking, since this object outlives the scene it started in.
        scene = SceneManager.GetActiveScene().name;
    }
    void Awake(){
        DontDestroyOnLoad(gameObject);
    }
    public void Talking(){
        Start();
        if(scene == "Shop" && level == "L1" && milestone == "3"){
            speaker.clip  = hardhat;
            speaker.Play();
        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
