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

        // The level is saved as sc1 before the switch, so sc1 is the recorded level when it loads.
        yield return new WaitForSeconds(2f);
        updateplayerlevel("sc1");
        SceneManager.LoadScene("sc1");


    }
    void updateplayerlevel(string nextlevel)
    {
        string psa;
        psa = PlayerPrefs.GetString("player");
        Playerstat ps1;
        // Expects a player record already saved under the "player" key.
        ps1 = JsonUtility.FromJson<Playerstat>(psa);

        print(ps1.level);
        ps1.level = nextlevel;

        // Only level changes. The record is read, edited and written back under the same key.
        psa = JsonUtility.ToJson(ps1);
        PlayerPrefs.SetString("player", psa);

    }
    void updateplayerpocketmoney(int pocketmoney)
    {
        string psa;
        psa = PlayerPrefs.GetString("player");
        Playerstat ps1;
        ps1 = JsonUtility.FromJson<Playerstat>(psa);

        print(ps1.level);
        // Same read, edit and write as updateplayerlevel, changing only cashInPocket.
        ps1.cashInPocket = pocketmoney;

        psa = JsonUtility.ToJson(ps1);
        PlayerPrefs.SetString("player", psa);

    }
    void updateplayerstatbankDeposit(int deposit)
    {
        string psa;
        psa = PlayerPrefs.GetString("player");
        Playerstat ps1;
        ps1 = JsonUtility.FromJson<Playerstat>(psa);

        print(ps1.level);
        // Same pattern again, changing only moneyInSaving.
        ps1.moneyInSaving = deposit;

        psa = JsonUtility.ToJson(ps1);
        PlayerPrefs.SetString("player", psa);
    }
}
