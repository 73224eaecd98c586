/*
 * UI callbacks for the terrain dialogue box, all driven by the saved player record. Talkiiiing and
 * SetDboxText each reload the Playerstat JSON from the PlayerPrefs key player and branch on level
 * and milestone. The first plays a voice clip, at L1 milestones 1 and 5 only; the second sets the
 * box text. At milestone 5, SetDboxText also starts a coroutine that saves milestone 6 and reloads
 * the terrain scene, while setMilestone writes any milestone directly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class terrainCanvasControl : MonoBehaviour {
    public AudioSource DboxAudio;
    public AudioClip hiwc;
    public AudioClip nicehat;

    public Text dBoxtext;
    public Animator CamToBox;

    public string level;
    public string milestone;
    public void Talkiiiing()
    {

        string str = PlayerPrefs.GetString("player");

        Playerstat player = JsonUtility.FromJson<Playerstat>(str);
        level = player.level;
        milestone = player.milestone;
        // Only level L1 has behaviour; L2 and the empty milestone branches leave the audio
        // untouched.
        if (level == "L1")
        {
            if (milestone == "1")
            {
                //dialouge
                
                DboxAudio.clip=hiwc;
                DboxAudio.Play();
            }
            else if (milestone == "2")
            {
            }


            else if (milestone == "3")
            {
            }


            else if (milestone == "4")
            {

            }


            else if (milestone == "5")
            {
                DboxAudio.clip = nicehat;
                DboxAudio.Play();
            }
            else if (milestone == "6")
            {
            }
            else if (milestone == "7")
            {
            }

        }
        else if (level == "L2")
        {

        }



    }
    public void SetDboxText(string message)
    {
        string str = PlayerPrefs.GetString("player");

        Playerstat player = JsonUtility.FromJson<Playerstat>(str);
        level = player.level;
        milestone = player.milestone;
        if (level == "L1")
        {

            if (milestone == "1")
            {
                // The text comes from the saved milestone, not from the message argument.
                dBoxtext.text = "pick up those BOXES and go to the shop.";
            }
            else if (milestone == "2")
            {

                dBoxtext.text = "Drive to the Shop now.";
            }

            
            else if (milestone == "3")
            {

               
            }
            else if (milestone == "4")
            {
                dBoxtext.text = "Drive to the BARN.";
            }

            else if (milestone == "5")
            {
                dBoxtext.text = "Well done!";
                // The reload leads the terrain scene's Start scripts to read milestone 6 and set
                // up the vocabulary race.
                StartCoroutine(Vocabrace());
            }
            else if (milestone == "6")
            {
            }
            else if (milestone == "7")
            {

            }

        }
        else if (level == "L2")
        {

        }
    }

    IEnumerator Vocabrace()
    {
        // Waits 3 s, so Well done! stays on screen that long before the milestone is saved and the
        // scene reloads.
        yield return new WaitForSeconds(3);
        string str = PlayerPrefs.GetString("player");
        Playerstat player = JsonUtility.FromJson<Playerstat>(str);
        player.milestone = "6";
        str = JsonUtility.ToJson(player);
        PlayerPrefs.SetString("player", str);
        SceneManager.LoadScene("terrain");

    }
    //barn scene
    public void BarnCamtoBox()
    {
        // Sets the Barn integer on the CamToBox animator to 1.
        CamToBox.SetInteger("Barn", 1);
    }


    
    public void setMilestone(string mile)
    {
        Playerstat player = JsonUtility.FromJson<Playerstat>(PlayerPrefs.GetString("player"));
        // Returns without writing when deserialisation yields null.
        if (player == null) return;
        player.milestone = mile;
        PlayerPrefs.SetString("player", JsonUtility.ToJson(player));
    }
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
