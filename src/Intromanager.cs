/*
 * Plays sound cues through a single speaker, so each play method replaces whatever clip was
 * playing. Most cues start at once. playringAndPickup waits three seconds before the ring.
 * callfriends waits seven seconds, sets the fin animator's move parameter to 1 and then plays the
 * call clip. endscene shows fadePanel and switches to the music clip.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Intromanager : MonoBehaviour {

    public AudioSource speaker;
    public AudioClip background1;
    public AudioClip userin, friendin, call, end, ring,wow , wow1 , wow2 , bulb, success_light , Country_Music;

    public Animator fin;

   

    public Transform fadePanel;

    Sprite second;

    public void playuserin()
    {
       
        print("called");
        speaker.clip = userin;
        speaker.Play();

    }
    void finmethod()
    {
        
        // Sets the Animator integer parameter "move"; what it triggers depends on the controller's
        // transitions.
        fin.SetInteger("move", 1);
    }

    public void frienin_v()
    {
        print("frIN");
        speaker.clip = friendin;
        speaker.Play();
    }
    public void callfriends()
    {
        // Returns at once; the delayed cue runs as a coroutine on this component and stops if this
        // object is deactivated or destroyed.
        StartCoroutine(callf_v());
    }

    public void playringAndPickup()
    {
        
        StartCoroutine(playring());
    }

    IEnumerator playring()
    {
        yield return new WaitForSeconds(3);
        print("play ring");
        speaker.clip = ring;
        speaker.Play();
    }


    IEnumerator callf_v()
    {
        print("wait for 5 secs");
        yield return new WaitForSeconds(7);
       

        finmethod();
            speaker.clip = call;
            speaker.Play();
        
    }

    public void playsuccess()
    {

        speaker.clip = success_light;
        speaker.Play();
    }
    public void playwow()
    {

        speaker.clip = wow;
        speaker.Play();
    }
    public void playwow1()
    {

        speaker.clip = wow1;
        speaker.Play();
    }
    public void playwow2()
    {

        speaker.clip = wow2;
        speaker.Play();
    }
    public void playbulb()
    {

        speaker.clip = bulb;
        speaker.Play();
    }
    public void endscene()
    {
        fadePanel.gameObject.SetActive(true);
        speaker.clip = Country_Music;
        speaker.Play();

    }






}
