/*
 * Moves the saved level-one progress forward when any collider enters this trigger. Progress is
 * the "player" JSON in PlayerPrefs; it is read on each entry and written back before the scene
 * loads.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class NextLevelCollidre : MonoBehaviour
{

    private string level;
    private string milestone;

    void OnTriggerEnter(Collider other)
    {
        String Playerstatstring = PlayerPrefs.GetString("player");
        Playerstat Playerstats = JsonUtility.FromJson<Playerstat>(Playerstatstring);
        level = Playerstats.level;
        milestone = Playerstats.milestone;
		// Both checks test the milestone read on entry, so one entry advances at most one step:
		// "2" becomes "3", which matches neither check.
		if (level == "L1" && milestone == "2")
		{
			Playerstats.milestone = "3";
			Playerstatstring = JsonUtility.ToJson(Playerstats);
			PlayerPrefs.SetString("player", Playerstatstring);
			SceneManager.LoadScene("Shop");
		}
		if (level == "L1" && milestone == "4")
		{
			Playerstats.milestone = "5";
			Playerstatstring = JsonUtility.ToJson(Playerstats);
			PlayerPrefs.SetString("player", Playerstatstring);
			SceneManager.LoadScene("terrain");
		}
        
    }

    // Use this for initialization
    void Start()
    {
        String Playerstatstring = PlayerPrefs.GetString("player");
        Playerstat Playerstats = JsonUtility.FromJson<Playerstat>(Playerstatstring);
        level = Playerstats.level;
        milestone = Playerstats.milestone;
        print("Level is::::" + level + "MIlestone is :::::" + milestone);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
