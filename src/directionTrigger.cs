/*
 * Marks a point on the route where a direction is announced. When an object whose name contains
 * "colider" enters, it activates nextCollider if one is set and shows the instruction matching the
 * clip's name. It then raises ondirect with that name for DirectionHandle to store and plays the
 * clip. Leaving clears the text.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class directionTrigger : MonoBehaviour
{
    public AudioClip direction;

    public AudioSource mainspeaker;

    public delegate void direct(string direct);
    public static event direct ondirect;

    public Transform nextCollider;

    /// <summary>
    /// entered counts every object that enters, not only the car.
    /// </summary>
    int entered = 0;

    public UnityEngine.UI.Text vocabtext;
  
  

    // Use this for initialization

    void Start()
    {
       

    }

    private void OnTriggerEnter(Collider other)
    {

        print(other.gameObject.name);
        entered++;
        if (other.gameObject.name.Contains("colider"))
        {
            if (nextCollider != null)

            {
                nextCollider.transform.gameObject.SetActive(true);
            }

            // The instruction is picked by the AudioClip asset's name. A clip with any name other
            // than these four still plays, but leaves vocabtext as it was.
            if(direction.name == "right")
            {
                vocabtext.text = "Turn Right";
            }
            else if(direction.name == "left")
            {
                vocabtext.text = "Turn Left";

            }
            else if(direction.name == "over bridge")
            {
                vocabtext.text = "Go over the bridge";
            }
            else if(direction.name == "straight")
            {
                vocabtext.text = "Go straight on";
            }

            // ondirect is raised before the clip plays, so listeners store the direction as soon
            // as the car enters.
            director(direction.name);
            mainspeaker.clip = direction;
            mainspeaker.Play();
            Debug.Log(gameObject.name);

        }

    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name.Contains("colider"))
        {
            vocabtext.text = "";
        }
    }

    void director(string direct)
    {

        ondirect(direct);
    }

    public void disableCollider()
    {
        transform.gameObject.SetActive(false);


    }

    public void enableNextCollider()
    {
        nextCollider.transform.gameObject.SetActive(true);
    }
}
