using UnityEngine;
using UnityEngine.SceneManagement;

public class TopScores : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void level1()
    {
        string str = PlayerPrefs.GetString("player");

        Playerstat player = JsonUtility.FromJson<Playerstat>(str);


        // Only the milestone is reset; the level stays as saved.
        player.milestone = "1";

        str = JsonUtility.ToJson(player);

        PlayerPrefs.SetString("player", str);
        // Terrain Start scripts read this milestone on load.
        SceneManager.LoadScene("terrain");
    }
}
