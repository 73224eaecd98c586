/*
 * Drives a touch-based shopping task. Start loads a saved Playerstat from PlayerPrefs, replaces
 * its order list with one chosen by the scene, and sets how close an item must be to be picked.
 * Update keeps canspeak in step with whether order still has entries and starts the repeating
 * spoken prompt once. When order is empty after a tap, Update advances the milestone or reports
 * completion. Taps in LateUpdate and calls to pickupOrpush compare a hit object's name with order:
 * a match is removed, otherwise a life is lost and onwronchoice is raised. Prompts go through
 * speakOUt, which picks a clip by name and plays it only while canspeak is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using UnityEngine.UI;
using System.Text;
using UnityEngine.SceneManagement;

public class Player : MonoBehaviour
{

    /// <summary>
    /// Names of items still to be picked. Start replaces this list with the loaded one, picks
    /// remove matches and nextmilestone appends new ones; the 10 is only an initial capacity.
    /// </summary>
    public List<string> order = new List<string>(10);
    public Transform baske;
    public List<string> basket = new List<string>(10);
    /// <summary>
    /// Lives left. Each wrong pick takes one, and once this reaches zero or below, Update logs game
    /// over on every frame.
    /// </summary>
    public int live = 3;
    /// <summary>
    /// When true, the next Update schedules the spoken prompt and clears this flag, so the prompt
    /// is scheduled only once.
    /// </summary>
    public bool speakOutEachOrder;
    /// <summary>
    /// Set by Update from whether order has entries. When it is false, speakOUt still assigns the
    /// clip but does not play it.
    /// </summary>
    public bool canspeak;
    public AudioSource speaker;
    public string level;
    public int step;
    public bool test;
    /// <summary>
    /// Signature of onwronchoice; the argument is the string passed to DecreaseLife, which is
    /// "decr" in the shown calls.
    /// </summary>
    public delegate void Wrongchoice(string decrOrIncr);
    /// <summary>
    /// Item names used both as order entries and as the collider names that taps are compared
    /// against.
    /// </summary>
    private SmallGoods goods = new SmallGoods();


    private void Start()
    {
        speakOutEachOrder = true;


        string json = PlayerPrefs.GetString("player");
        Playerstat movesFromPreviousScene = JsonUtility.FromJson<Playerstat>(json);
        string currentScene = SceneManager.GetActiveScene().name;
        
        // The saved orders are discarded, so only the scene decides what is ordered. A scene not
        // listed below gets an empty order and pickdistance 0, so pickupOrpush accepts nothing
        // there.
        movesFromPreviousScene.orderList.Clear();
        if (currentScene == "sc3")
        {
            // sc3 orders bread and accepts picks closer than 4.
            pickdistance = 4;
            movesFromPreviousScene.orderList.Add(goods.bread);

        }
        else if (currentScene == "sc2")
        {
            pickdistance = 2;
        }
        else if (currentScene == "Tutorial")
        {
            movesFromPreviousScene.orderList.Add(goods.helmet);
            pickdistance = 2;
            speakOutEachOrder = false;

        }
        else if(currentScene == "Shop")
        {
            movesFromPreviousScene.orderList.Add(goods.helmet);
            pickdistance = 6;
            speakOutEachOrder = false;
            
        }
        // order now refers to the loaded object's list rather than a copy, so later changes to
        // order also change that list.
        order = movesFromPreviousScene.orderList;
        level = "1";
    }

    private void speakOUt(string whatTosay)
    {
        // Every named case assigns its clip even when canspeak is false, so speaker keeps the last
        // requested clip.
        switch (whatTosay)
        {
            case "bread":
                speaker.clip = bread_v;
                if (canspeak)
                {
                    speaker.Play();
                    // Only the bread and water clips start delyDisableNt; the helmet and wrong
                    // clips leave the notification as it is.
                    StartCoroutine(delyDisableNt());

                }
                break;
            case "water":
                speaker.clip = water_v;
                if (canspeak)
                {
                    speaker.Play();
                    StartCoroutine(delyDisableNt());

                }
                break;
            case "twobread":
                speaker.clip = twobreads_v;
                if (canspeak)
                {
                    speaker.Play();
                    StartCoroutine(delyDisableNt());


                }
                break;
            case "twowaters":
                speaker.clip = twowaters_v;
                if (canspeak)
                {
                    speaker.Play();
                    StartCoroutine(delyDisableNt());

                }
                break;
            case "helmet":
                speaker.clip = helmet;
                if (canspeak)
                {
                    speaker.Play();

                }
                    break;
            case "wrong":
                speaker.clip = wrong;
                if (canspeak)
                {
                    speaker.Play();

                }
                break;
            default:
                break;
        }
    }




    IEnumerator delyDisableNt()
    {
        // Three seconds after a bread or water prompt starts, the child named NT is hidden. That
        // child must exist, because Find returns null when it does not.
        yield return new WaitForSeconds(3);
        //disable speaking notification in tutorial level
        transform.Find("NT").gameObject.SetActive(false);


    }




    /// <summary>
    /// Progress marker read by speakOutOrder and nextmilestone. In the shown code it only moves
    /// from "0" to "done".
    /// </summary>
    private string mileston = "0";
    private void speakOutOrder()
    {

        // Runs through InvokeRepeating. With mileston "0" it says bread, with "done" it says
        // water, and any unlisted value stays silent.
        switch (mileston)
        {
            case "0":
                speakOUt(goods.bread);
                break;
            case "1":
                speakOUt(goods.water);
                break;
            case "2":
                speakOUt(goods.water);
                break;
            case "3":
                speakOUt(goods.bread);
                break;
            case "4":
                speakOUt(goods.bread);
                break;
            case "5":
                speakOUt(goods.water);
                break;
            case "6":
                speakOUt(goods.bread);
                break;
            case "7":
                speakOUt(goods.bread);
                break;
            case "8":
                speakOUt(goods.water);
                break;
            case "9":
                speakOUt(goods.water);
                break;
            case "10":
                speakOUt(goods.water);
                break;
            case "11":
                speakOUt(goods.bread);
                break;
            case "12":
                speakOUt(goods.bread);
                break;

            case "13":
                speakOUt(goods.water);
                break;

            case "done":
                speakOUt(goods.water);
                break;

            default:
                break;
        }

    }










    // Update is called once per frame
    void Update()
    {
        if (order.Count > 0)
        {
            canspeak = true;
        }
        else
        {
            canspeak = false;
        }
        if (speakOutEachOrder)
        {
            // The first prompt comes after 1 s and then one every 7 s, looked up by method name.
            // Tutorial and Shop clear speakOutEachOrder in Start, so those scenes are not prompted
            // this way.
            InvokeRepeating("speakOutOrder", 1.0f, 7.0f);
            speakOutEachOrder = false;
        }
        

        // Logs every remaining item on every frame.
        foreach (string WhatInList in order)
        { 
            print(WhatInList + "in orderlist");
        }
        // Any tap that hits something sets nextmove. Once order is empty, mileston "0" becomes a
        // new helmet order, and mileston "done" logs completion on each frame.
        if (order.Count == 0 && nextmove)
        {
            if(mileston == "done")
            {
                print("task is done");
                
            }
            else
            {
                nextmilestone();
            }
            

        }

        if (live <= 0)
        {
            print("game over");
        }
    }

    private float acumilatedTime;
    private RaycastHit hit;
    private float holdTime = 2f;
    

    /// <summary>
    /// Input is polled once a frame, after Update, so a touch phase that lasts one frame is always
    /// seen and counted once.
    /// </summary>
    void LateUpdate()
    {

        // Only exactly one finger is handled. The & evaluates both comparisons but gives the same
        // result as &&.
        if (Input.touchCount > 0 & Input.touchCount < 2)
        {
            Touch touch = Input.GetTouch(0);


            // Each frame's touch delta is summed, so the total measures how long this finger has
            // been down.
            acumilatedTime += touch.deltaTime;


            // After 2 s of holding, a raycast is logged on every frame until release.
            if (acumilatedTime >= holdTime)
            {
                if (Physics.Raycast(Camera.main.ScreenPointToRay(touch.position), out hit))
                {
                    Debug.Log(hit.collider.name);
                }
            }
            if (touch.phase == TouchPhase.Ended)
            {
                // A release between 0.9 s and 2 s does nothing except reset the timer.
                if (acumilatedTime < 0.9f)
                {
                    if (Physics.Raycast(Camera.main.ScreenPointToRay(touch.position), out hit))
                    {
                        // Any hit counts as a move for Update, even on an object that is not an
                        // item.
                        nextmove = true;
                        Debug.Log("tapped");
                        Debug.Log(hit.collider.gameObject.name);
                        








                        GameObject targetGO = hit.collider.gameObject;
                        string GOname = hit.collider.name;
                        // Only objects named helmet or milk can be picked; other hits stop here.
                        if (GOname == goods.helmet || GOname == "milk" )
                        {
                            // Only the first entry of order is compared. A match is removed, the
                            // helmet clip is requested and the object destroyed; anything else
                            // costs a life, raises onwronchoice and requests the wrong clip. Both
                            // branches break, so the removal never reaches another iteration, and
                            // an empty order does nothing.
                            foreach (string item in order)
                            {
                                if (item == GOname)
                                {
                                    order.Remove(item);
                                    // LateUpdate runs after Update, so canspeak still reflects the
                                    // list before this removal. For example, removing the last
                                    // helmet still plays the clip.
                                    speakOUt(goods.helmet);
                                    print("removed from list");
                                    Destroy(targetGO);
                                    break;
                                }
                                live--;
                                DecreaseLife("decr");
                                speakOUt("wrong");
                                break;
                            }
                        }

                    }

                }


                acumilatedTime = 0;
            }


        }
        else
        {
            // No finger, or a second one, ends the touch being timed.
            acumilatedTime = 0;
        }


    }
    private void nextmilestone()
    {
       // Only level "1" with mileston "0" adds anything: one helmet order. After that mileston is
       // "done", and Update no longer reaches this method.
       switch (level)
        {
            case "1":
                switch (mileston)
                {
                    case "0":
                        order.Add(goods.helmet);
                        mileston = "done";
                        break;
                    default:
                        break;
                }

                break;
            default:
                break;
        }

    }

    private void speakOutOrder(AudioClip first)
    {
    }

    private void speakOutOrder(AudioClip first, AudioClip second)
    {
    }

    private void speakOutOrder(AudioClip first, AudioClip second, AudioClip third)
    {
    }

    private void speakOutOrder(AudioClip first, AudioClip second, AudioClip third, AudioClip fourth)
    {
    }

    public static event Wrongchoice onwronchoice;
    private void DecreaseLife(string DecrOrIncr)
    {
        // Raises the static event, so subscribers hear wrong choices from every Player instance.
        onwronchoice(DecrOrIncr);

    }

    public bool nextmove;
    public AudioClip bread_v;
    public AudioClip twobreads_v;
    public AudioClip water_v;
    public AudioClip twowaters_v;
    public AudioClip helmet;
    public AudioClip wrong;
    /// <summary>
    /// Set per scene in Start; it stays 0 for scenes Start does not list.
    /// </summary>
    private float pickdistance;
    /// <summary>
    /// Same rule as the tap path in LateUpdate, but only for hits closer than pickdistance; at
    /// pickdistance 0 nothing qualifies.
    /// </summary>
    public void pickupOrpush(GameObject GO, string GOname, float distance)
    {
        
        if (distance < pickdistance)
        {
            if (GOname == goods.helmet || GOname == "milk")
            {
                // As in LateUpdate, the first order entry alone decides between removing the item
                // and losing a life.
                foreach (string item in order)
                {
                    if (item == GOname)
                    {
                        order.Remove(item);
                        speakOUt(goods.helmet);
                        print("removed from list");
                        Destroy(GO);
                        break;
                    }
                    live--;
                    DecreaseLife("decr");
                    speakOUt("wrong");
                    break;
                }
            }
        }


    }


    private void visualizeBasket()
    {
        
    }

    /// <summary>
    /// Plain string names. The speakOUt cases "bread", "water" and "helmet" match these values.
    /// </summary>
    private class SmallGoods
    {
        public string can = "can";
        public string water = "water";
        public string orange = "orange";
        public string coffe = "coffe";
        public string cake = "cake";
        public string soda = "soda";
        public string chips = "chips";
        public string blade = "blade";
        public string knife = "knife";
        public string bread = "bread";
        public string helmet = "helmet";
    }
}
