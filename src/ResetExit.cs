/*
 * Drives the in-game reset and exit panels: Showrest and Showexitgame open them, backtogame closes
 * both, and Reset and exitgame carry out the choice. Start reads once whether the saved milestone
 * is "free". For such a player, both actions rewrite the record with milestone "1" and request the
 * Shop scene before doing their usual work. Reset reloads the current scene and raises OnRestart
 * when that scene is Shop or terrain.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ResetExit : MonoBehaviour {
    /// <summary>
    /// Handlers receive the name of the scene being reset.
    /// </summary>
    public delegate void restart(string mes);
    public static event restart OnRestart;

    #region Panel in game
    public Transform ResetPanel;
    public Transform ExitPanel;



    #endregion

    private bool isfree;
    
    // Use this for initialization
    void Start () {
        // A free player's Reset and exit put the milestone back to "1".
        isfree = JsonUtility.FromJson<Playerstat>(PlayerPrefs.GetString("player")).milestone == "free";
	}
    void Restarted(string mes)
    {
        OnRestart(mes);
    }

    public void Showrest()
    {
        ResetPanel.gameObject.SetActive(true);
       
    }

    public void Showexitgame()
    {
        ExitPanel.gameObject.SetActive(true);
        
    }

    // ResetEait button methods
    public void Reset()
    {
        if (isfree)
        {
            var playerObj = PlayerPrefs.GetString("player");
            Playerstat player = JsonUtility.FromJson<Playerstat>(playerObj);
            player.milestone = "1";
            playerObj = JsonUtility.ToJson(player);
            PlayerPrefs.SetString("player", playerObj);
            SceneManager.LoadScene("Shop");
        }

        // LoadScene completes in a later frame, so the checks below still see the scene being left
        // and pass its name to OnRestart.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);

        if(SceneManager.GetActiveScene().name == "Shop")
        {
            Restarted(SceneManager.GetActiveScene().name);
        }
        if (SceneManager.GetActiveScene().name == "terrain")
        {
            Restarted(SceneManager.GetActiveScene().name);
        }

    }
    public void exitgame()
    {
        if (isfree)
        {
            var playerObj = PlayerPrefs.GetString("player");
            Playerstat player = JsonUtility.FromJson<Playerstat>(playerObj);
            player.milestone = "1";
            playerObj = JsonUtility.ToJson(player);
            PlayerPrefs.SetString("player", playerObj);
            SceneManager.LoadScene("Shop");
        }
        print("exit game pressed");
        // Application.Quit is ignored in the editor, so there only the print shows.
        Application.Quit();
    }

    public void backtogame()
    {
        ExitPanel.gameObject.SetActive(false);
        ResetPanel.gameObject.SetActive(false);

    }

    // Update is called once per frame
    void Update () {
		
	}
}
