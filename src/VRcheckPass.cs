using UnityEngine;

public class VRcheckPass : MonoBehaviour {


    public delegate void choice(string objname);
    public static event choice Onchoice; //C#'s Event Structure

    void Awake()
    {
        // Survives scene loads, and Onchoice is static, so listeners from later scenes also
        // receive its choices.
        DontDestroyOnLoad(gameObject);
    }

    public void Onchoiced(string objname)//My method
    {

        Onchoice(objname);//Calling Observers
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.name == "colider")
        {
            print("car in");
            // The word sent is the name of the first child.
            Onchoiced(transform.GetChild(0).name);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.name == "colider")
        {
           

        }
    }


    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
