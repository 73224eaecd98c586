/*
 * Sets up the terrain scene for the saved level-L1 milestone and shows that milestone's prompt
 * once. Start destroys the object found by the name scenemanager and starts the background music.
 * It then reads the Playerstat JSON from the PlayerPrefs key player, chooses between the car and
 * the barn camera, and raises switcher. The next Update writes the prompt text, sets the animator
 * integer and clears switcher, so the prompt is shown only once per scene load.
 */
using UnityEngine;
using UnityEngine.UI;

//to control terrain level,mileston animations and dialogues
public class TerrainLevel : MonoBehaviour {

    
    public Animator dBox;
    public Animator cardBox;

    public Text DboxText;
    public Text carboxText;

    public Transform car;
    public Transform BarnCam;

    string level;
    string milestone;

    bool switcher;

    public AudioClip terrainbg;
    public AudioSource speaker;
    // Use this for initialization
    void Start () {
        Destroy(GameObject.Find("scenemanager"));

        speaker.clip = terrainbg;
        speaker.Play();

        string str = PlayerPrefs.GetString("player");

        Playerstat player = JsonUtility.FromJson<Playerstat>(str);
        level = player.level;
        milestone = player.milestone;
        if(level == "L1")
        {
            // Barn-camera milestones (1, 5) hide the car, and driving milestones (2, 4, 6) show
            // it; milestone 3 leaves both as they are placed in the scene.
            if(milestone == "1")
            {
                car.gameObject.SetActive(false);
                BarnCam.gameObject.SetActive(true);
                switcher=true;
            }
            if (milestone == "2")
            {
                car.gameObject.SetActive(true);
                BarnCam.gameObject.SetActive(false);
                switcher = true;
            }
            if (milestone == "3")
            {
                switcher = true;
            }
            if (milestone == "4")
            {
                car.gameObject.SetActive(true);
                BarnCam.gameObject.SetActive(false);
                switcher = true;
            }
            if (milestone == "5")
            {
                car.gameObject.SetActive(false);
                BarnCam.gameObject.SetActive(true);
                switcher = true;
            }
            if (milestone == "6")
            {
                car.gameObject.SetActive(true);
                BarnCam.gameObject.SetActive(false);
                switcher = true;
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (level == "L1" && switcher == true)
        {
            // Spoken lines go to dBox with state 1 and driving orders go to cardBox with state 2.
            // Milestone 3 has no branch here, so switcher stays true and nothing is shown.
            if(milestone=="1")
            {
                
                DboxText.text = "Hi,welcome to our BARN,we keep cows and chickens in here";
                dBox.SetInteger("dbox", 1);
                switcher = false;
            }
          else  if (milestone == "2")
            {
                carboxText.text = "Drive to the shop now.";
                cardBox.SetInteger("dbox", 2);
                switcher = false;
            }

            else if (milestone == "4")
            {
                print("mile 4");
                carboxText.text = "Drive to the barn now.";
                cardBox.SetInteger("dbox", 2);
                switcher = false;
            }


            else if (milestone == "5")
            {
                print("test");
                DboxText.text = "this is a nice hard hat,Thank you,it will protect my head";
                dBox.SetInteger("dbox", 1);
                switcher = false;
            }
            else if (milestone == "6")
            {
                print("mile 6");
                carboxText.text = "Collect what you hear!!";
                cardBox.SetInteger("dbox", 2);
                switcher = false;
            }


        }
		
	}
}
