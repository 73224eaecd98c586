using UnityEngine;
using UnityEngine.UI;
public class ReceiveResult : MonoBehaviour {




	// Use this for initialization
	void Start () {
		
	}


	//CUBE~wpahyhfx~7-30-2018 17-39
	void onActivityResult(string recognizedText)
	{
        // Splits a string of the form text~id~timestamp, as in the sample comment, and shows only
        // the first field.
        char[] delimiterChars = { '~' };

        string[] words = recognizedText.Split(delimiterChars);




        // Needs a scene object named "Text" that has a Text component, or this throws.
        GameObject.Find("Text").GetComponent<Text>().text = words[0];

	}


	// Update is called once per frame
	void Update () {
		
	}
}
