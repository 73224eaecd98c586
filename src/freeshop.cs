/*
 * Sets the saved milestone to "free" and offers a rewarded Unity Ads video. Awake initialises ads;
 * Start finds the "temp" status text that ShowRewardedAd writes to.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class freeshop : MonoBehaviour {

	private string gameId = "YOUR_GAME_ID";
	public string placementId = "rewardedVideo";
	private Text temp;
	// Use this for initialization
	void Awake ()
	{
		// Initialize the Ads service:
		if (Advertisement.isSupported) {
			Advertisement.Initialize (gameId, false);
		} else {
			Debug.Log ("Platform not supported");
		}
    }

    public void ShowRewardedAd()
    {
        string json = PlayerPrefs.GetString ("player");
        // PlayerPrefs returns an empty string when nothing is saved, so a new Playerstat is
        // created; both branches store milestone "free".
        if (json == "") {
            Playerstat player = new Playerstat();
            player.milestone = "free";
            json = JsonUtility.ToJson(player);
            PlayerPrefs.SetString("player",json);
        } else {
            Playerstat player = JsonUtility.FromJson<Playerstat>(json);
            player.milestone = "free";
            json=  JsonUtility.ToJson(player);
			PlayerPrefs.SetString("player" , json);
        }
        temp.text = "free shop clicked";
        if (Advertisement.IsReady("rewardedVideo"))
        {
            temp.text = "ad ready";
            // HandleShowResult receives the outcome when the video closes.
            var options = new ShowOptions { resultCallback = HandleShowResult };
                Advertisement.Show("rewardedVideo", options);

        }
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                // Only a finished video loads Shop. The milestone was already saved before the ad
                // was shown, so a skip or failure keeps it.
                SceneManager.LoadScene("Shop");
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
	}
	void Start()
	{
        temp = GameObject.Find("Canvas").transform.Find("temp").transform.GetComponent<Text>();
		temp.text = "in menu";
    }

}
