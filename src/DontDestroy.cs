using UnityEngine;

/// <summary>
/// Holds no behaviour; scene persistence is handled elsewhere.
/// </summary>
public class DontDestroy : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		
	}
}
