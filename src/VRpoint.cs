/*
 * A checkpoint: when the object named "colider" enters its trigger, it reads the first child's
 * name under its "R" or "L" slot and replays the matching clip every four seconds. When
 * VRcheckPass raises a choice, it compares that choice with the stored name, raises Onpass with
 * "c" or "i", stops the clip loop and deactivates itself. A "terrain" restart from ResetExit or
 * VRscor stops its repeating calls and destroys it.
 */
using UnityEngine;

public class VRpoint : MonoBehaviour
{
    public delegate void passed(string objname);
    /// <summary>
    /// Static, so one subscription hears every checkpoint; this class raises it with "c" for a
    /// right choice and "i" for a wrong one.
    /// </summary>
    public static event passed Onpass;

    public AudioClip box,hardhat,bridge;
    public AudioSource speaker;

    /// <summary>
    /// Set on entry, then read both by the clip switch and by the choice comparison.
    /// </summary>
    string selected;

    public void Onpassed(string CorIncor)
    {
        Onpass(CorIncor);
    }
    public bool right, left;
    public bool entered;
    
    private void Awake()
    {
        // Kept across scene loads, so the checkpoint and its event handlers survive, until a
        // "terrain" restart reloads the race with checkpoints of its own.
        DontDestroyOnLoad(gameObject);
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.name == "colider")
        {
            selected = whatsOnSelected();
            // The first clip plays after 0.1 s, then repeats every 4 s until a choice or restart
            // cancels it.
            InvokeRepeating("SpeakOUtSelected", 0.1f, 4f);
            entered = true;
        }
    }

    void SpeakOUtSelected()
    {
        print("in speak:" + selected+":");

        // Any other name, including the fallback text, plays nothing.
        switch (selected)
        {
            case "hardhat":
                speaker.clip = hardhat;
                speaker.Play();
                break;
            case "box":
                speaker.clip = box;
                speaker.Play();
                break;
            case "bridge":
                speaker.clip = bridge;
                speaker.Play();
                break;
        }
    }

    string whatsOnSelected()
    {
        // right is checked first, so with both flags set the R slot wins.
        if(right)
        return transform.Find("R").GetChild(0).name;
        if(left)
        return transform.Find("L").GetChild(0).name;
        return "There is a mistake";
    }

    private void OnEnable()
    {
        VRcheckPass.Onchoice += VRcheckPassed;
        ResetExit.OnRestart += cancelTalkInREstart;
        VRscor.OnRestart += cancelTalkInREstart;
    }

    private void OnDisable()
    {
        // Removed while inactive, so handlers do not pile up when the checkpoint is enabled again.
        VRcheckPass.Onchoice -= VRcheckPassed;
        ResetExit.OnRestart -= cancelTalkInREstart;
        VRscor.OnRestart -= cancelTalkInREstart;
    }

    private void cancelTalkInREstart(string mes)
    {
        if(mes == "terrain")
        {
            CancelInvoke();
            Destroy(gameObject);
        }
    }

    private void VRcheckPassed(string passed)
    {
        // Choices made before the player enters this trigger are ignored, so only the checkpoint
        // that was entered answers.
        if (entered)
        {
            print("selected on trigger::" + passed);
            if (passed == selected)
            {
                print("right choice");
                Onpassed("c");
                CancelInvoke("SpeakOUtSelected");
            }
            else
            {
                print("wrong choice");
                Onpassed("i");
                CancelInvoke("SpeakOUtSelected");
            }
            entered = false;
            // Deactivating runs OnDisable, which drops this checkpoint's handlers.
            transform.gameObject.SetActive(false);
        }
    }

    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
