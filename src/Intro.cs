/*
 * Waits two seconds after the scene starts, then records "sc1" as the player's level and loads
 * scene sc1. The player record is kept in PlayerPrefs under the "player" key as JSON of
 * Playerstat. Each update helper reads the record, changes one field and writes the whole record
 * back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.SceneManagement;

public class Intro : MonoBehaviour {

	// Use this for initialization
	void Start () {
        StartCoroutine(introtosc1());
	}
	
	// Update is called once per frame
	void Update () {
		
	}

     IEnumerator introtosc1()
    {

        yield return new WaitForSeconds(2f);
        updateplayerlevel("sc1");
        // The level is written to PlayerPrefs before the scene load is requested.
        SceneManager.LoadScene("sc1");


    }
    void updateplayerlevel(string nextlevel)
    {
        string json;
        // This needs a record that was saved earlier. The fields not changed here are written back
        // with the values just read.
        json = PlayerPrefs.GetString("player");
        Playerstat player;
        player = JsonUtility.FromJson<Playerstat>(json);

        print(player.level);
        player.level = nextlevel;

        json = JsonUtility.ToJson(player);
        PlayerPrefs.SetString("player", json);

    }
    /// <summary>
    /// Uses the same read, change and write steps as updateplayerlevel, here replacing
    /// cashInPocket.
    /// </summary>
    void updateplayerpocketmoney(int pocketmoney)
    {
        string json;
        json = PlayerPrefs.GetString("player");
        Playerstat player;
        player = JsonUtility.FromJson<Playerstat>(json);

        print(player.level);
        player.cashInPocket = pocketmoney;

        json = JsonUtility.ToJson(player);
        PlayerPrefs.SetString("player", json);

    }
    void updateplayerstatbankDeposit(int deposit)
    {
        string json;
        json = PlayerPrefs.GetString("player");
        Playerstat player;
        player = JsonUtility.FromJson<Playerstat>(json);

        print(player.level);
        player.moneyInSaving = deposit;

        json = JsonUtility.ToJson(player);
        PlayerPrefs.SetString("player", json);
    }
}
