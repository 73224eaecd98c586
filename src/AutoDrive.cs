/*
 * Plays the direction clip on mainspeaker whenever an object whose name contains "colider" enters
 * this trigger; any other entering object is only printed.
 */
using UnityEngine;

public class AutoDrive : MonoBehaviour
{
    public AudioClip direction;
    public AudioSource mainspeaker;
	// Use this for initialization
	void Start () {
		
	}
    private void OnTriggerEnter(Collider other)
    {
        print(other.gameObject.name);
       
      
        
        if (other.gameObject.name.Contains("colider"))
        {

            mainspeaker.clip = direction;
            mainspeaker.Play();
            Debug.Log(gameObject.name);

           

        }

    }
    // Update is called once per frame
    void Update () {
		
	}
}
