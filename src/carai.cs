using UnityEngine;

public class carai : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Moves 3 units per second along its own forward axis, whatever the frame rate.
		transform.Translate(Vector3.forward * 3f * Time.deltaTime);
	}
}
