/*
 * Turns single-finger touches into interactions with the items in the current order, in the Shop
 * and terrain scenes. Start reads the saved player record from PlayerPrefs and, for certain level
 * and milestone pairs, fills order with the item names to collect. Update raycasts from the touch
 * point. A hold that passes holdTime calls showInfo, which opens the info panel for a named object
 * within 5 units and plays its clip. A tap shorter than 0.9 seconds calls pickOrpush, which
 * removes a matching "sm"-tagged item from order, destroys it and, once order is empty, calls
 * taskDone to advance the saved milestone and possibly change scene. SpeakOUtItemAfterRemove plays
 * the clip for a name and is shared by both paths.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using System;

/// <summary>
/// Reads touch input each frame: a hold of holdTime seconds on an object shows its info panel
/// once, and a short tap collects it if it is in the current order.
/// </summary>
public class RaycastTest : MonoBehaviour {

   
    
    /// <summary>
    /// Sums touch.deltaTime over the frames of one touch. It is reset when the touch ends or no
    /// single finger is down, so a held finger keeps growing it.
    /// </summary>
    float acumilatedTime;
   
    /// <summary>
    /// Signature of OnRestart handlers; they receive a scene name.
    /// </summary>
    public delegate void restart(string mes);
    /// <summary>
    /// Raised through Restarted, from loadScenWithDelay, with the active scene's name just before
    /// another scene is loaded.
    /// </summary>
    public static event restart OnRestart;
    /// <summary>
    /// Shared by the hold and tap raycasts in Update; each raycast overwrites it, so it only holds
    /// the latest hit.
    /// </summary>
    RaycastHit hit;
    /// <summary>
    /// Seconds a single finger must stay down before showInfo fires. Taps must end under 0.9
    /// seconds, so a touch lasting from 0.9 up to holdTime does nothing.
    /// </summary>
    float holdTime = 2.0f;
    /// <summary>
    /// Set to true on every tap that hits a collider, whether or not the item was in the order;
    /// this class never sets it back to false.
    /// </summary>
    public bool nextmove;
    /// <summary>
    /// Item names still to be collected. Start fills it and pickOrpush removes one entry per
    /// matching tap. Duplicates are allowed, so two "box" entries need two box taps.
    /// </summary>
    public List<string> order = new List<string>();


      /// <summary>
      /// The single AudioSource for every clip; assigning a new clip and calling Play replaces
      /// whatever was playing.
      /// </summary>
      public AudioSource speaker;
        /// <summary>
        /// Clips picked by SpeakOUtItemAfterRemove from an item name; wrong is played when a tapped
        /// "sm" object within range is not in order.
        /// </summary>
        public AudioClip helmet;
    public AudioClip wrong;
    public AudioClip box;
    public AudioClip hardhat;
    public AudioClip plier_a;
    public AudioClip shovel_a;
    public AudioClip bucket_a;
    public AudioClip hacksaw_a;
    public AudioClip kettle_a;
    public AudioClip napkin_a;
    public AudioClip soapDisp_a;
    public AudioClip waterBottle_a;
    public AudioClip veal_a;
    public AudioClip prawn_a;
    public AudioClip tunafish_a;
    public AudioClip loafOfBread_a;
    public AudioClip salami_a;
    public AudioClip pan_a;
    public AudioClip screw_a;
    public AudioClip cabbage_a;
    public AudioClip corn_a;
    public AudioClip eggplant_a;
    public AudioClip carrot_a;
    public AudioClip peppers_a;

      /// <summary>
      /// Played by loadScenWithDelay before the delayed scene change that ends Shop milestone 3.
      /// </summary>
      public AudioClip Done;
   /// <summary>
   /// Level from the saved player record, such as "L1"; taskDone switches on it first.
   /// </summary>
   public string level;
   /// <summary>
   /// Milestone from the same record, kept as a string such as "1", "3" or "free"; Start and
   /// taskDone branch on it.
   /// </summary>
   private string mileston;
     


    /// <summary>
    /// Set by Start to "Shop" or "terrain" from the active scene's name; in any other scene it
    /// keeps its Inspector value.
    /// </summary>
    public string scene;
    #region INFOPANEL

    /// <summary>
    /// Panel with a child "Obj" that holds one child per item name; showInfo activates the matching
    /// child and hideInfoPanel deactivates it.
    /// </summary>
    public Transform InfoPanel;
    /// <summary>
    /// Player HUD, hidden while the info panel is shown and restored by hideInfoPanel.
    /// </summary>
    public Transform playerUI;
    /// <summary>
    /// Info panel caption, dialogue box text set by Start, and the item picture.
    /// </summary>
    public Text InfoPanellText;
    public Text DboxText;
    public Image infoimage;
    /// <summary>
    /// Pictures for the few items that have one; empty is used for all other items and is restored
    /// when the panel hides.
    /// </summary>
    public Sprite napkin;
    public Sprite empty;
    public Sprite soapDisp;
    public Sprite cabbage;
    public Sprite calf;
    public Sprite salami_sp;


    #endregion
    /// <summary>
    /// Raises OnRestart; within this class only loadScenWithDelay calls it.
    /// </summary>
    void Restarted(string mes)
    {
        OnRestart(mes);
    }

    /// <summary>
    /// Set by Start when the saved milestone is "free".
    /// </summary>
    private bool isfree;

    /// <summary>
    /// Reads the JSON player record saved under "player" and seeds order for the scene. In the Shop
    /// at level L1, milestone 3, it asks for one "hardhat" and sets the dialogue text. In terrain
    /// at L1, milestone 1, it asks for two "box" items. Any other combination leaves order as set
    /// in the Inspector.
    /// </summary>
    void Start()
    {
        var DataObj = PlayerPrefs.GetString("player");
        // Scene names are compared exactly; only "Shop" and "terrain" set scene and may seed
        // order.
        if (SceneManager.GetActiveScene().name == "Shop")
        {
            scene = "Shop";
            if (DataObj != null)
            {
                // Only level and milestone are read from the record here.
                Playerstat player = JsonUtility.FromJson<Playerstat>(DataObj);

                level = player.level;
                mileston = player.milestone;
                print(mileston);
                if (level == "L1" && mileston == "3")
                {
                    // A single entry, so one hardhat tap empties order and triggers taskDone for
                    // milestone 3.
                    order.Add("hardhat");
                    print("order set");
                    DboxText.text = "thanks for the boxes.Now find something to PROTECT my head.";
                }
                // Checked separately from the L1 test, so a "free" milestone never seeds an order
                // here.
                if (mileston == "free")
                {
                    isfree = true;
                }
            }
        }
        if (SceneManager.GetActiveScene().name == "terrain")
        {
            scene = "terrain";
            if (DataObj != null)
            {
                Playerstat player = JsonUtility.FromJson<Playerstat>(DataObj);

                level = player.level;
                mileston = player.milestone;

                if (level == "L1" && mileston == "1")
                {
                    // Two entries: each matching tap removes only one, so two boxes must be tapped
                    // before order empties.
                    order.Add("box");
                    order.Add("box");
                }
            }
            
        }
        
    }

   
    /// <summary>
    /// Each frame it accumulates the duration of a single touch, shows info once when holdTime is
    /// crossed, and on release treats a touch under 0.9 seconds as a tap. Example: a touch ending
    /// at 0.4 s is a tap; one ending at 1.5 s does nothing; one held for 2.5 s shows info at 2.0 s
    /// and is not a tap when released.
    /// </summary>
    void Update()
    {
         // Handles exactly one finger. With none, or two or more, acumilatedTime is reset.
         if (Input.touchCount > 0 && Input.touchCount < 2)
        {
            Touch touch = Input.GetTouch(0);
            acumilatedTime = acumilatedTime + touch.deltaTime;


            // Fires once, in the frame the hold threshold is passed, so the panel, its clip and
            // its hide coroutine start once per hold.
            if (acumilatedTime >= holdTime && acumilatedTime - touch.deltaTime < holdTime)
            {
                // The ray goes from Camera.main through the finger's screen position, so the scene
                // needs a camera tagged MainCamera.
                Ray ray = Camera.main.ScreenPointToRay(touch.position);

                // Only the first collider hit counts; showInfo gets its name and distance and
                // ignores anything 5 units away or farther.
                if (Physics.Raycast(ray, out hit))
                {
                    Debug.Log("hooooold" + hit.collider.name);
                    string cmpname = hit.collider.name;
                    float distance = hit.distance;
                    showInfo(distance, cmpname);
                }

            }


            // Taps are judged on release, so a tap acts on the touch's final position.
            if (touch.phase == TouchPhase.Ended)
            {

               

                // Because acumilatedTime is reset below in every Ended frame, each touch is judged
                // on its own duration against the 0.9-second limit.
                if (acumilatedTime < 0.9)  //tap
                {
              


                    Ray ray = Camera.main.ScreenPointToRay(touch.position);

                    if (Physics.Raycast(ray, out hit))
                    {

                       




                        nextmove = true;
                       Debug.Log("tapped");
                        Debug.Log(hit.collider.gameObject.name);

                        // pickOrpush matches this name against order and destroys this GameObject
                        // on a match.
                        GameObject GObj = hit.collider.gameObject;
                        float distance = hit.distance;
                        string Objname = hit.collider.name;
                        // The tag decides eligibility: only objects tagged "sm" can be collected.
                        string tag = hit.collider.tag;

                        pickOrpush(distance, GObj, Objname, tag);
                    }


                }
                // Reset on release so the next touch starts from zero, whether or not this one was
                // a tap.
                acumilatedTime = 0;
            }
        }
        else
        {
            acumilatedTime = 0;
        }


    }


   
    /// <summary>
    /// Waits 6 seconds, then hides the item's child object and the whole panel, shows the player UI
    /// again and clears the picture. Each hold starts its own coroutine, and none is stopped when
    /// another starts.
    /// </summary>
    IEnumerator hideInfoPanel(Transform obj)
    {
        yield return new WaitForSeconds(6);

        obj.gameObject.SetActive(false);
        InfoPanel.gameObject.SetActive(false);
        playerUI.gameObject.SetActive(true);
        infoimage.sprite = empty;
    }

    /// <summary>
    /// Opens the info panel for a held object within 5 units whose collider name matches one of the
    /// cases. Matching is case-sensitive, so "Peppers" needs its capital P while the other names
    /// are lowercase. Each case sets the picture, activates the child of InfoPanel/Obj with the
    /// same name, sets the spaced caption, plays the item's clip, hides the player UI and schedules
    /// hideInfoPanel.
    /// </summary>
    void showInfo(float distance, string name)
    {
        Transform objtr;
        print("show info method called");
        if (distance < 5)
        {
            switch (name)
            {
                case "plier":
                    InfoPanel.gameObject.SetActive(true);
                    infoimage.sprite = empty;
                    // The panel needs a child Obj holding a child named exactly like the item;
                    // Transform.Find returns null otherwise, and the next use of objtr then
                    // throws.
                    objtr = InfoPanel.Find("Obj").transform.Find(name);
                    InfoPanellText.text = "P L I E R S";
                    // Same clip as a successful tap on this item.
                    SpeakOUtItemAfterRemove(name);
                    objtr.gameObject.SetActive(true);
                    playerUI.gameObject.SetActive(false);

                    // Started after the child is activated; the coroutine later deactivates that
                    // same child.
                    StartCoroutine(hideInfoPanel(objtr));



                    break;
                case "shovel":
                    InfoPanel.gameObject.SetActive(true);
                    infoimage.sprite = empty;
                    objtr = InfoPanel.Find("Obj").transform.Find(name);
                    InfoPanellText.text = "S H O V E L";
                    SpeakOUtItemAfterRemove(name);
                    objtr.gameObject.SetActive(true);
                    playerUI.gameObject.SetActive(false);

                    StartCoroutine(hideInfoPanel(objtr));



                    break;
                case "bucket":
                    InfoPanel.gameObject.SetActive(true);
                    infoimage.sprite = empty;
                    objtr = InfoPanel.Find("Obj").transform.Find(name);
                    InfoPanellText.text = "B U C K E T";
                    SpeakOUtItemAfterRemove(name);
                    objtr.gameObject.SetActive(true);
                    playerUI.gameObject.SetActive(false);

                    StartCoroutine(hideInfoPanel(objtr));



                    break;
                case "hacksaw":
                    InfoPanel.gameObject.SetActive(true);
                    infoimage.sprite = empty;
                    objtr = InfoPanel.Find("Obj").transform.Find(name);
                    InfoPanellText.text = "H A C K   S A W";
                    SpeakOUtItemAfterRemove(name);
                    objtr.gameObject.SetActive(true);
                    playerUI.gameObject.SetActive(false);

                    StartCoroutine(hideInfoPanel(objtr));



                    break;
                case "kettle":
                    InfoPanel.gameObject.SetActive(true);
                    infoimage.sprite = empty;
                    objtr = InfoPanel.Find("Obj").transform.Find(name);
                    InfoPanellText.text = "K E T T L E";
                    SpeakOUtItemAfterRemove(name);
                    objtr.gameObject.SetActive(true);
                    playerUI.gameObject.SetActive(false);

                    StartCoroutine(hideInfoPanel(objtr));




                    break;
                case "hardhat":
                    InfoPanel.gameObject.SetActive(true);
                    infoimage.sprite = empty;
                    objtr = InfoPanel.Find("Obj").transform.Find(name);
                    InfoPanellText.text = "H A R D H A T";
                    SpeakOUtItemAfterRemove(name);
                    objtr.gameObject.SetActive(true);
                    playerUI.gameObject.SetActive(false);

                    StartCoroutine(hideInfoPanel(objtr));




                    break;
                case "napkin":
                    InfoPanel.gameObject.SetActive(true);
                    // One of the items with its own sprite; others use empty.
                    infoimage.sprite = napkin;
                    objtr = InfoPanel.Find("Obj").transform.Find(name);
                    InfoPanellText.text = "N A P K I N";
                    SpeakOUtItemAfterRemove(name);
                    objtr.gameObject.SetActive(true);
                    playerUI.gameObject.SetActive(false);
                    StartCoroutine(hideInfoPanel(objtr));



                    break;
                case "soapdisp":
                    InfoPanel.gameObject.SetActive(true);
                    infoimage.sprite = soapDisp;
                    objtr = InfoPanel.Find("Obj").transform.Find(name);
                    InfoPanellText.text = "S O A P  D I S P E N S E R";

                    SpeakOUtItemAfterRemove(name);
                    objtr.gameObject.SetActive(true);
                    playerUI.gameObject.SetActive(false);

                    StartCoroutine(hideInfoPanel(objtr));




                    break;
                case "wbottle":
                    InfoPanel.gameObject.SetActive(true);
                    infoimage.sprite = empty;
                    objtr = InfoPanel.Find("Obj").transform.Find(name);
                    InfoPanellText.text = "W A T E R  B O T T L E";

                    SpeakOUtItemAfterRemove(name);
                    objtr.gameObject.SetActive(true);
                    playerUI.gameObject.SetActive(false);

                    StartCoroutine(hideInfoPanel(objtr));




                    break;
                case "carrot":
                    InfoPanel.gameObject.SetActive(true);
                    infoimage.sprite = empty;
                    objtr = InfoPanel.Find("Obj").transform.Find(name);
                    InfoPanellText.text = "C A R R O T";

                    SpeakOUtItemAfterRemove(name);
                    objtr.gameObject.SetActive(true);
                    playerUI.gameObject.SetActive(false);

                    StartCoroutine(hideInfoPanel(objtr));




                    break;
                case "salami":
                    InfoPanel.gameObject.SetActive(true);
                    infoimage.sprite = salami_sp;
                    objtr = InfoPanel.Find("Obj").transform.Find(name);
                    InfoPanellText.text = "S A L A M I";

                    SpeakOUtItemAfterRemove(name);
                    objtr.gameObject.SetActive(true);
                    playerUI.gameObject.SetActive(false);

                    StartCoroutine(hideInfoPanel(objtr));




                    break;
                case "tuna":
                    InfoPanel.gameObject.SetActive(true);
                    infoimage.sprite = empty;
                    objtr = InfoPanel.Find("Obj").transform.Find(name);
                    InfoPanellText.text = "T U N A";

                    SpeakOUtItemAfterRemove(name);
                    objtr.gameObject.SetActive(true);
                    playerUI.gameObject.SetActive(false);

                    StartCoroutine(hideInfoPanel(objtr));




                    break;
                case "prawn":
                    InfoPanel.gameObject.SetActive(true);
                    infoimage.sprite = empty;
                    objtr = InfoPanel.Find("Obj").transform.Find(name);
                    InfoPanellText.text = "P R A W N";

                    SpeakOUtItemAfterRemove(name);
                    objtr.gameObject.SetActive(true);
                    playerUI.gameObject.SetActive(false);

                    StartCoroutine(hideInfoPanel(objtr));




                    break;

                case "veal":
                    InfoPanel.gameObject.SetActive(true);
                    // Veal shows the calf sprite, while its clip is veal_a.
                    infoimage.sprite = calf;
                    objtr = InfoPanel.Find("Obj").transform.Find(name);
                    InfoPanellText.text = "V E A L";

                    SpeakOUtItemAfterRemove(name);
                    objtr.gameObject.SetActive(true);
                    playerUI.gameObject.SetActive(false);

                    StartCoroutine(hideInfoPanel(objtr));




                    break;
                case "bread":
                    InfoPanel.gameObject.SetActive(true);
                    infoimage.sprite = empty;
                    objtr = InfoPanel.Find("Obj").transform.Find(name);
                    InfoPanellText.text = "L O A F  OF B R E A D";

                    SpeakOUtItemAfterRemove(name);
                    objtr.gameObject.SetActive(true);
                    playerUI.gameObject.SetActive(false);

                    StartCoroutine(hideInfoPanel(objtr));




                    break;
                case "screw":
                    InfoPanel.gameObject.SetActive(true);
                    infoimage.sprite = empty;
                    objtr = InfoPanel.Find("Obj").transform.Find(name);
                    InfoPanellText.text = "S C R E W";

                    SpeakOUtItemAfterRemove(name);
                    objtr.gameObject.SetActive(true);
                    playerUI.gameObject.SetActive(false);

                    StartCoroutine(hideInfoPanel(objtr));




                    break;


                case "pan":
                    InfoPanel.gameObject.SetActive(true);
                    infoimage.sprite = empty;
                    objtr = InfoPanel.Find("Obj").transform.Find(name);
                    InfoPanellText.text = "P A N";

                    SpeakOUtItemAfterRemove(name);
                    objtr.gameObject.SetActive(true);
                    playerUI.gameObject.SetActive(false);

                    StartCoroutine(hideInfoPanel(objtr));




                    break;

                case "cabbage":
                    InfoPanel.gameObject.SetActive(true);
                    infoimage.sprite = cabbage;
                    objtr = InfoPanel.Find("Obj").transform.Find(name);
                    InfoPanellText.text = "C A B B A G E";

                    SpeakOUtItemAfterRemove(name);
                    objtr.gameObject.SetActive(true);
                    playerUI.gameObject.SetActive(false);

                    StartCoroutine(hideInfoPanel(objtr));




                    break;

                case "Peppers":
                    InfoPanel.gameObject.SetActive(true);
                    infoimage.sprite = empty;
                    objtr = InfoPanel.Find("Obj").transform.Find(name);
                    InfoPanellText.text = "P E P P E R S";

                    SpeakOUtItemAfterRemove(name);
                    objtr.gameObject.SetActive(true);
                    playerUI.gameObject.SetActive(false);

                    StartCoroutine(hideInfoPanel(objtr));




                    break;
                case "eggplant":
                    InfoPanel.gameObject.SetActive(true);
                    infoimage.sprite = empty;
                    objtr = InfoPanel.Find("Obj").transform.Find(name);
                    InfoPanellText.text = "E G G P L A N T";

                    SpeakOUtItemAfterRemove(name);
                    objtr.gameObject.SetActive(true);
                    playerUI.gameObject.SetActive(false);

                    StartCoroutine(hideInfoPanel(objtr));




                    break;

                case "corn":
                    InfoPanel.gameObject.SetActive(true);
                    infoimage.sprite = empty;
                    objtr = InfoPanel.Find("Obj").transform.Find(name);
                    InfoPanellText.text = "C O R N";

                    SpeakOUtItemAfterRemove(name);
                    objtr.gameObject.SetActive(true);
                    playerUI.gameObject.SetActive(false);

                    StartCoroutine(hideInfoPanel(objtr));




                    break;



                // Names with no case here, such as "box", open no panel even within range.
                default:
                  
                    break;
            }



        }

    }

    /// <summary>
    /// Handles a tap. Only objects tagged "sm" closer than 5 units are considered. A name in order
    /// removes one matching entry, plays its clip and destroys the object, and the last removal
    /// calls taskDone. A name not in order plays the wrong clip. Other tags and farther objects are
    /// ignored silently.
    /// </summary>
    void pickOrpush(float distance, GameObject GObj, string Objname, string tag)
    {
        if(tag=="sm")
        {
            print("tag ok");
            if (distance < 5)
            {
                print("distance ok");
                print("clicked on:" + Objname);

                //if hit object is in the list then its removed from the list
               
                if (order.Contains(Objname))
                {
                    print("order ok");
                    // Removing an item during foreach would invalidate the enumerator, so the
                    // match breaks right after removing it; other entries are passed over.
                    foreach (var item in order)
                    {
                        if (item == Objname)
                        {
                            print("Match order ok");
                            Debug.Log(distance);
                            // Removes the first equal entry; with {"box","box"}, one tap leaves
                            // {"box"}.
                            order.Remove(item);
                            print("removed from list");
                            
                            // item equals Objname here, so the clip is chosen by the tapped
                            // object's name.
                            SpeakOUtItemAfterRemove(item);
                            // Destroy takes effect at the end of the frame, so the object is gone
                            // before the next frame's tap.
                            Destroy(GObj);

                            // Checked only after a removal, so a tap that matches nothing never
                            // triggers taskDone.
                            if (order.Count == 0)
                            {
                                print("done");
                                taskDone();
                            }

                            break;
                        }
                    }

                }
                else
                {
                    // Reached for any "sm" object in range that is not in order, including every
                    // such tap once order is empty.
                    SpeakOUtItemAfterRemove("wrong");
                }


            }
        }
        

       


    }

    /// <summary>
    /// Runs when order empties and advances the saved milestone from the level and milestone read
    /// in Start. For L1 milestone 1 it writes "2" and, in terrain, reloads terrain at once. For L1
    /// milestone 3 in the Shop it writes "4" and switches to terrain after a delay. Every other
    /// level and milestone changes nothing.
    /// </summary>
    void taskDone()
    {
        switch (level)
        {
            case "L1":
                switch (mileston)
                {
                    case "1":
                        //for the fist mileston we got two boxes you got to player status and send them to terrain scene;
                    if (scene == "terrain")
                    {
                            // Reads, edits and rewrites the whole record, so fields other than
                            // milestone are carried over unchanged.
                            var playerObj = PlayerPrefs.GetString("player");
                            Playerstat player = JsonUtility.FromJson<Playerstat>(playerObj);
                            player.milestone = "2";
                            playerObj = JsonUtility.ToJson(player);
                            PlayerPrefs.SetString("player", playerObj);
                            // Reloading terrain runs Start again, which now reads milestone "2"
                            // and seeds no order.
                            SceneManager.LoadScene("terrain");
                    }
                    if (scene == "Shop")
                    {
                        // In the Shop the milestone is saved, but no scene is loaded.
                        var playerObj = PlayerPrefs.GetString("player");
                        Playerstat player = JsonUtility.FromJson<Playerstat>(playerObj);
                        player.milestone = "2";
                        playerObj = JsonUtility.ToJson(player);
                        PlayerPrefs.SetString("player", playerObj);

                        


                    }

                             break;
                    case "2":
                    break;

                    // Start seeds an order for milestone 3 only in the Shop, and this case acts
                    // only there.
                    case "3":
                    //mile stone 3 we got hard hat we go to shop store the milestone to 4 and load terrain;
                    if (scene == "Shop")
                    {

                        var playerObj = PlayerPrefs.GetString("player");
                        Playerstat player = JsonUtility.FromJson<Playerstat>(playerObj);
                        player.milestone = "4";
                        playerObj = JsonUtility.ToJson(player);
                        PlayerPrefs.SetString("player", playerObj);
                            // Done plays after 2 seconds, then terrain loads 4 seconds later,
                            // about 6 seconds after the last tap.
                            StartCoroutine(loadScenWithDelay(4,"terrain")); 
                    }

                    break;


                      case "4":
                    break;
                    default:
               
                    break;
                }
            
           
                break;

            // Levels L2 to L5 reach taskDone but change nothing.
            case "L2":
           
               break;

            case "L3":
           
               break;

            case "L4":
           
               break;

            case "L5":
           
               break;




                

            default:
                break;
        }


    }


    /// <summary>
    /// Waits a fixed 2 seconds, plays Done, waits the given seconds, raises OnRestart and loads the
    /// target. The scene parameter hides the scene field inside this method.
    /// </summary>
    IEnumerator loadScenWithDelay(int seconds, string scene)
    {
        yield return new WaitForSeconds(2);

        speaker.clip = Done;
        speaker.Play();
        yield return new WaitForSeconds(seconds);

        // Handlers are told which scene is being left before the new one loads.
        Restarted(SceneManager.GetActiveScene().name);

        SceneManager.LoadScene(scene);
    }

    /// <summary>
    /// Plays the clip for an item name, or for "wrong", on the shared speaker, replacing any clip
    /// already playing. Matching is case-sensitive; a name with no case plays nothing and leaves
    /// the current sound running.
    /// </summary>
    void SpeakOUtItemAfterRemove(string ord)
    {
switch (ord)
        {
            case "helmet":
                speaker.clip = helmet;
                speaker.Play();
                        break;
            case "wrong":
                speaker.clip = wrong;
                speaker.Play();
                break;

            case "box":
                speaker.clip = box;
                speaker.Play();
                break;

            case "hardhat":
                speaker.clip = hardhat;
                speaker.Play();
                break;
            case "plier":
                speaker.clip = plier_a;
                speaker.Play();
                        break;
            case "shovel":
                speaker.clip = shovel_a;
                speaker.Play();
                        break;
            case "bucket":
                speaker.clip = bucket_a;
                speaker.Play();
                        break;
            case "hacksaw":
                speaker.clip = hacksaw_a;
                speaker.Play();
                        break;
            case "kettle":
                speaker.clip = kettle_a;
                speaker.Play();
                        break;
            case "napkin":
                speaker.clip = napkin_a;
                speaker.Play();
                        break;
            case "soapdisp":
                speaker.clip = soapDisp_a;
                speaker.Play();
                        break;
            case "wbottle":
                speaker.clip = waterBottle_a;
                speaker.Play();
                        break;
            case "veal":
                speaker.clip = veal_a;
                speaker.Play();
                        break;
            case "prawn":
                speaker.clip = prawn_a;
                speaker.Play();
                        break;
            case "tuna":
                speaker.clip = tunafish_a;
                speaker.Play();
                        break;
            case "salami":
                speaker.clip = salami_a;
                speaker.Play();
                        break;
            case "bread":
                speaker.clip = loafOfBread_a;
                speaker.Play();
                        break;
            case "screw":
                speaker.clip = screw_a;
                speaker.Play();
                        break;
            case "pan":
                speaker.clip = pan_a;
                speaker.Play();
                        break;
            case "cabbage":
                speaker.clip = cabbage_a;
                speaker.Play();
                        break;
            case "corn":
                speaker.clip = corn_a;
                speaker.Play();
                        break;
            case "eggplant":
                speaker.clip = eggplant_a;
                speaker.Play();
                        break;
            case "carrot":
                speaker.clip = carrot_a;
                speaker.Play();
                        break;
            case "Peppers":
                speaker.clip = peppers_a;
                speaker.Play();
                        break;







            default:
                
                break;
        }
    }
}
