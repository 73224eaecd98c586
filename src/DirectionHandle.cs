/*
 * Checks the car at a junction against the last direction announced by directionTrigger.
 * handlecorrectpath stores each announced direction name in msg. When an object whose name
 * contains "colider" enters, a msg equal to this object's name marks the path correct. Otherwise
 * the wall child is shown, onlifechange is raised with "decr", and the car is moved back to
 * respawnPOint one second later. Leaving after a correct entry shows the ac child.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DirectionHandle : MonoBehaviour
{

    public Transform car;
    public Transform respawnPOint;
    string msg = "nothing yet";
    string nameOfcollider;
    bool correct;
    public delegate void lifehandle(string direct);
    public static event lifehandle onlifechange;
    // Use this for initialization
    void Start()
    {

        nameOfcollider = gameObject.name;
    }

    private void OnEnable()
    {
        // Each enabled DirectionHandle gets every announcement, so all of them compare against the
        // latest direction, and only while they are enabled.
        directionTrigger.ondirect += new directionTrigger.direct(handlecorrectpath);
    }

    private void OnDisable()
    {
        directionTrigger.ondirect -= new directionTrigger.direct(handlecorrectpath);
    }

    private void handlecorrectpath(string msg)
    {
        this.msg = msg;


        print("trigered" + msg);
    }

    IEnumerator RespawnCar()
    {
        // The car is moved only after the one-second wait, so it keeps going through the trigger
        // until then.
        yield return new WaitForSeconds(1f);
        car.position = respawnPOint.position;
        car.rotation = respawnPOint.rotation;
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name.Contains("colider"))
        {

            if (msg == gameObject.name)
            {

                print("correct way");
                correct = true;

            }
            else
            {
                transform.Find("wall").gameObject.SetActive(true);
                // The wrong way costs a life.
                lifechange("decr");

                StartCoroutine(RespawnCar());
            }
        }



    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name.Contains("colider"))
        {
            if (correct)
            {
                transform.Find("ac").gameObject.SetActive(true);
            }


        }
    }
    IEnumerator triggeroff()
    {
        yield return new WaitForSeconds(0.3f);
        gameObject.transform.gameObject.GetComponent<Collider>().isTrigger = false;
    }

    void lifechange(string UpOrLow)
    {
        onlifechange(UpOrLow);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
