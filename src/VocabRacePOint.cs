using UnityEngine;


/// <summary>
/// Checkpoint before the lanes. On bus entry it repeats the word of its flagged lane. On the next
/// lane hit it stops, hides Right and Left, and raises "cor" or "incor" for VocabRace.
/// </summary>
public class VocabRacePOint : MonoBehaviour {

    public AudioSource speaker;
    public AudioClip v_bread;
    public AudioClip v_water;
    public AudioClip hardhatV;
    public AudioClip boxv;

    public int handlecalled;
    //suitcase,bread,hardhat,box,bucket,water,sack,
    public GameObject Right;
    public GameObject Left;

    public bool leftpoint;
    public bool midpoint;
    public bool rightpoint;


    private bool left;
    private bool mid;
    private bool right;


    string targetToCall;
    private bool entered;

    public Transform parent  ;




    private void OnTriggerEnter(Collider other)
    {

        if(other.gameObject.name == "colider")
        {
            // Flags are checked mid, then left, then right; only the first true one is used.
            if (midpoint)
            {
                // The parent must hold a child named midVoc, leftVoc or rightVoc. That child's
                // first child name is the word spoken.
                targetToCall = transform.parent.Find("midVoc").gameObject.transform.GetChild(0).gameObject.name;
            }
            else if (leftpoint)
            {
                print("got in");
                targetToCall = transform.parent.Find("leftVoc").gameObject.transform.GetChild(0).gameObject.name;
            }
            else if (rightpoint)
            {
                targetToCall = transform.parent.Find("rightVoc").gameObject.transform.GetChild(0).gameObject.name;

            }

            // First spoken after 0.1 s, then every 4 s until a choice arrives. CancelInvoke in
            // handlechoice stops every pending repeat.
            InvokeRepeating("speakOrder", 0.1f, 4f);
            entered = true;
        }
        


    }




    private void speakOrder()
    {
        // Only "box" and "hardhat" have clips here; any other word plays nothing.
        switch (targetToCall)
        {

            case "box":
                speaker.clip = boxv;
                speaker.Play();
                break;
            case "hardhat":
                speaker.clip = hardhatV;
                speaker.Play();
                break;
            
                
        }
    }


    private void OnEnable()
    {
        // Every enabled point subscribes, but only the one the bus has entered judges a lane hit.
        Vocabracechoices.Onchoice += handlechoice;// += to subscribe an event
    }

    private void OnDisable()
    {
        Vocabracechoices.Onchoice -= handlechoice;
    }

    public delegate void choice(string RightLeftMiddle);
    public static event choice Onchoice; //C#'s Event Structure

    private void onchoiced(string corOrInco)//My method
    {
        Onchoice(corOrInco);//Calling Observers
    }
    void handlechoice(string RightLeftMiddle,string objname )
    {
        // Lane hits before the bus enters this point, or after it has judged one, are ignored.
        if (!entered) return;
        entered = false;

        CancelInvoke("speakOrder");
        removepoints();


        string targetpoint = null;

        if (midpoint)
        {
            targetpoint = "mid";
        }
        else if (leftpoint)
        {
            targetpoint = "left";
        }
        else if (rightpoint)
        {
            targetpoint = "right";

        }

        // Lane strings "left", "right" and "mid" must match these values. With no flag set,
        // targetpoint stays null and the result is always "incor".
        if(RightLeftMiddle == targetpoint)
        {
            print("choice trigger step 2");
            onchoiced("cor");
        }
        else
        {
            onchoiced("incor");
        }
    }


    void removepoints()
    {
        print("remove");
        Right.SetActive(false);
        Left.SetActive(false);


    }

    void showpoints()
    {
        transform.parent.Find("leftVoc").gameObject.SetActive(true);
        transform.parent.Find("rightVoc").gameObject.SetActive(true);


    }

    // Use this for initialization
    void Start () {
        if (leftpoint)
        {
            left = true;
        }
        else if (rightpoint)
        {
            right = true;
        }
        else if (midpoint)
        {
            mid = true;
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
