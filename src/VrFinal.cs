/*
 * Loads the "Top" scene once the object named "colider" enters this trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class VrFinal : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if(other.name == "colider")
        {
            print("lets go to final");
            SceneManager.LoadScene("Top");
        }
    }
}
