/*
 * Runs a vocabulary slideshow and then a picture quiz. Two repeating timers share the target
 * field: ChangePegasus steps through barn, pond, cottage, field and hedge, swapping the shown
 * model, the word text and the speaker clip, while playVocab replays whatever clip is current.
 * After hedge, the panel fades to black, all timers stop and target becomes barnTest, so Update
 * polls testVocab every frame. Quiz progress lives in localtarget, which the three button handlers
 * read, and fadeUI reports the panel's fade state through blackscreen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class Vocabmanager : MonoBehaviour {

    /// <summary>
    /// Quiz round state, kept separate from target. It starts at Pond, and only rectifyClickbtn2
    /// moves it on, to Barn.
    /// </summary>
    public string localtarget = "Pond";

    public GameObject pegasusOne;

    public GameObject pegasusTwo;
    public GameObject pegasuscottage;
    public GameObject pegasusfield;
    public GameObject pegasushedge;

    public string target;

    public AudioClip barn;
    public AudioClip hedge;
    public AudioClip field;
    public AudioClip pond;
    public AudioClip cottage;
    public AudioClip glossyFail;
    public AudioClip success;

    public AudioSource mainspeaker;
    public AudioSource canvasSpeaker;

    public GameObject firstAICollider;

    public Text vocabText;


    public GameObject rccCamera;
    public GameObject manualBus;
    public GameObject aibus;

    public GameObject pegasuscamera;


    public CanvasGroup panel;
    public CanvasGroup btn0;
    public CanvasGroup btn1;
    public CanvasGroup btn2;

    /// <summary>
    /// fadeUI sets this when the object named Panel finishes fading to 1 and clears it when Panel
    /// finishes fading to 0.
    /// </summary>
    public bool blackscreen;
    // Use this for initialization
    void Start () {
        target = "barn";
        mainspeaker.clip = barn;
        vocabText.text = "BARN";
        // Words advance every 2 s and each is spoken 1 s after it shows. Changes happen at 2, 4, 6,
        // 8 and 10 s; speech plays at 1 s (barn), 3, 5, 7 and 9 s (hedge). At 10 s the hedge
        // branch ends the run.
        InvokeRepeating("playVocab", 1f, 2f);

        InvokeRepeating("ChangePegasus", 2f, 2f);
    }
	
    // Update is called once per frame
    void Update () {
      // This stays true until testVocab sets target to idle, so testVocab runs every frame while
      // it waits for blackscreen.
      if (target == "barnTest")
        {
            testVocab();
        }
        
    }

    public void playVocab()
    {
        mainspeaker.Play();
    }

    //barn pond cottage field hedge
    public void ChangePegasus()
    {
        print("clicked");
        if (target == "barn") { 
        pegasusOne.SetActive(true);
        pegasusTwo.SetActive(false);
        mainspeaker.clip = pond;
        vocabText.text = "POND";
        target = "pond";
        }

        else if (target == "pond")
        {
            pegasusOne.SetActive(false);
            pegasuscottage.SetActive(true);
            mainspeaker.clip = cottage;
            vocabText.text = "COTTAGE";
            target = "cottage";
        }
        else if (target == "cottage")
        {
            pegasuscottage.SetActive(false);
            pegasusfield.SetActive(true);
            mainspeaker.clip = field;
            vocabText.text = "FIELD";
            target = "field";
        }
        else if (target == "field")
        {
            pegasusfield.SetActive(false);
            pegasushedge.SetActive(true);
            mainspeaker.clip = hedge;
            vocabText.text = "HEDGE";
            target = "hedge";
        }
        else if (target == "hedge")
        {
            
            print("debug");
            vocabText.text = "";
            //change vocabtext and close the last pegasus
            pegasushedge.SetActive(false);
            fadeIn(panel);
            // CancelInvoke with no arguments stops both playVocab and ChangePegasus, so no later
            // tick can re-enter this branch or replay the hedge clip.
            CancelInvoke();
            target = "barnTest";
        }
    }



    public void hidebtns()
    {
        btn0.gameObject.SetActive(false);
        btn1.gameObject.SetActive(false);
        btn2.gameObject.SetActive(false);
    }
    public void showbtns()
    {
        btn0.gameObject.SetActive(true);
        btn1.gameObject.SetActive(true);
        btn2.gameObject.SetActive(true);
    }




    /// <summary>
    /// Answer check keyed by localtarget. A wrong answer plays glossyFail through wrongChoice, the
    /// right Barn answer plays success; branches left empty play nothing.
    /// </summary>
    public void rectifyClickbtn0()
    {
        if(localtarget == "Pond")
        {
            wrongChoice();
        }
        else if (localtarget == "Barn")
        {
            canvasSpeaker.clip = success;
            canvasSpeaker.Play();
        }
        else if(localtarget == "Field")
        {

        }
        else if (localtarget == "Hedge")
        {
            wrongChoice();
        }
        else if (localtarget == "Cottage")
        {
            wrongChoice();
        }
    }
    /// <summary>
    /// No branch here plays success, and Hedge plays nothing.
    /// </summary>
    public void rectifyClickbtn1()
    {
        if (localtarget == "Pond")
        {
            wrongChoice();
        }
        else if (localtarget == "Barn")
        {
            wrongChoice();
        }
        else if (localtarget == "Field")
        {
            wrongChoice();
        }
        else if (localtarget == "Hedge")
        {

        }
        else if (localtarget == "Cottage")
        {
            wrongChoice();
        }
    }
    /// <summary>
    /// In the Pond round, testVocab labels btn2 as Pond, so this is the answer that moves the quiz
    /// to Barn and reapplies testVocab at once. Cottage plays nothing.
    /// </summary>
    public void rectifyClickbtn2()
    {
        if (localtarget == "Pond")
        {
            localtarget = "Barn";
            testVocab();
        }
        else if (localtarget == "Barn")
        {
            wrongChoice();
        }
        else if (localtarget == "Field")
        {
            wrongChoice();
        }
        else if (localtarget == "Hedge")
        {
            wrongChoice();
        }
        else if (localtarget == "Cottage")
        {

        }
    }






    public void testVocab()
    {
        // Until the panel fade completes, blackscreen is false, so with localtarget at Pond
        // neither branch runs and the barnTest polling just repeats. Example: the fade starts at
        // 10 s with lerptime 3, so if the panel is named Panel the quiz appears on the first frame
        // after about 13 s.
        if (localtarget == "Pond" && blackscreen)
        {
            
 
            print("test vocab called");
            //change the pegasus back to barn
            pegasusOne.SetActive(true);
            
            
            fadeout(panel);
            btn0.transform.Find("Text").GetComponent<Text>().text = "Barn";
            btn1.transform.Find("Text").GetComponent<Text>().text = "Field";
            btn2.transform.Find("Text").GetComponent<Text>().text = "Pond";


            fadeIn(btn0,8f);
            fadeIn(btn1, 8f);
            fadeIn(btn2, 8f);

            // Setting target to idle stops Update from calling this again.
            target = "idle";

        }
        else if (localtarget == "Barn")
        {
           
            print("test vocab called");
            pegasusOne.SetActive(false);
            pegasusTwo.SetActive(true);

            
            btn0.transform.Find("Text").GetComponent<Text>().text = "Barn";
            btn1.transform.Find("Text").GetComponent<Text>().text = "Field";
            btn2.transform.Find("Text").GetComponent<Text>().text = "Hedge";

            target = "idle";
        }
    }
    public void wrongChoice()
    {
        canvasSpeaker.clip = glossyFail;
        canvasSpeaker.Play();
        
    }





    public IEnumerator fadeUI(CanvasGroup cg,float start,float end,float lerptime =3)
    {
        float timeStartedLerping = Time.time;
        // Progress is elapsed time divided by lerptime, and Mathf.Lerp clamps it to 0–1. Example:
        // with lerptime 3, 1.5 s in, start 0 and end 1 give an alpha of 0.5.
        float timeSinceStarted = Time.time - timeStartedLerping;
        float percentageComplete = timeSinceStarted / lerptime;
        while (true)
        {
            timeSinceStarted = Time.time - timeStartedLerping;
            percentageComplete = timeSinceStarted / lerptime;

            float value = Mathf.Lerp(start, end, percentageComplete);

            cg.alpha = value;

            // The break comes after the alpha write, so the last frame sets alpha to exactly end.
            if (percentageComplete >= 1) break;

            yield return new WaitForEndOfFrame();
        }

        // Exact comparisons work here because callers pass the literals 0 and 1.
        if (end == 0)
        {
            cg.gameObject.SetActive(false);
        }else if(end == 1)
        {
            cg.gameObject.SetActive(true);
        }
        if(end == 1 && cg.gameObject.name == "Panel")
        {
            blackscreen = true;
        }else if (end == 0 && cg.gameObject.name == "Panel")
        {
            blackscreen = false;
        }
        print("done");
    }




    public void fadeIn(CanvasGroup target)
    {
        // Activates panel rather than target, and starts the fade from panel's alpha; the overload
        // that takes a time starts from target's own alpha.
        panel.gameObject.SetActive(true);
        StartCoroutine(fadeUI(target, panel.alpha, 1,3f));
    }
    public void fadeout(CanvasGroup target)
    {
        // Both fade-outs start from panel's alpha, whatever target is.
        StartCoroutine(fadeUI(target, panel.alpha, 0,3f));
    }


    public void fadeIn(CanvasGroup target,float time)
    {
        panel.gameObject.SetActive(true);
        StartCoroutine(fadeUI(target, target.alpha, 1, time));
    }
    public void fadeout(CanvasGroup target, float time)
    {
        StartCoroutine(fadeUI(target, panel.alpha, 0,time));
    }

}
