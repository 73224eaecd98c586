/*
 * Places the terrain scene's objects for the saved milestone when the scene loads. Start reads
 * Playerstat from PlayerPrefs and, for level L1, hides a barn tool at milestones 1 and 5. At
 * milestones 2 and 4 it moves the object named bus3 to a named start point and enables that leg's
 * collider group. At milestone 6 it moves the bus to the milestone-2 start point and enables
 * vocabRace under EX.
 */
using UnityEngine;

public class terrainlevelManager : MonoBehaviour {

    string level;
    string milestone;

    Transform carstartingpos;
    Transform car;


    GameObject vocabrace;
    public Transform colliders;

	// Use this for initialization
	void Start () {
        string str = PlayerPrefs.GetString("player");

        Playerstat player = JsonUtility.FromJson<Playerstat>(str);
        level = player.level;
        milestone = player.milestone;
        if (level == "L1")
        {
            if (milestone == "1")
            {


                // At milestone 1 the hardhat tool L1M5 is hidden; at milestone 5 the L1M1 tool is
                // hidden instead.
                print("terrain level manager :::::: Level 1,mile1");
                //HARDHAT
                transform.Find("toolsInBarn").Find("L1M5").gameObject.SetActive(false);

            }
            else if (milestone == "2")
            {
                //car transport there
                print("terrain level manager :::::: Level 1,mile2");

                carstartingpos = GameObject.Find("L1M2Startpoint").transform;
                car = GameObject.Find("bus3").transform;

                // Copying both position and rotation makes the bus face the way the start point
                // does.
                car.transform.position = carstartingpos.transform.position;
                car.transform.rotation = carstartingpos.transform.rotation;
                // Transform.Find matches the name exactly, including its trailing space.
                colliders.Find("L1M2Colliders ").gameObject.SetActive(true);
                //set start point   
            }

            else if (milestone == "3")
            {
                print("terrain level manager :::::: Level 1,mile3");

            }
            else if (milestone == "4")
            {
                //back to the barn
                print("terrain level manager :::::: Level 1,mile4");
                carstartingpos = GameObject.Find("L1M4Startpoint").transform;
                car = GameObject.Find("bus3").transform;

                car.transform.position = carstartingpos.transform.position;
                car.transform.rotation = carstartingpos.transform.rotation;
                colliders.Find("L1M4Colliders").gameObject.SetActive(true);

            }



            else if (milestone == "5")
            {
                print("terrain level manager :::::: Level 1,mile5");
                transform.Find("toolsInBarn").Find("L1M1").gameObject.SetActive(false);//set active tool close
            }
            else if (milestone == "6")
            {
                //the vocabulary teacher task

                print("terrain level manager :::::: Level 1,mile5");
                carstartingpos = GameObject.Find("L1M2Startpoint").transform;
                car = GameObject.Find("bus3").transform;

                car.transform.position = carstartingpos.transform.position;
                car.transform.rotation = carstartingpos.transform.rotation;
                //activate vocabce rrace
                vocabrace = GameObject.Find("EX").transform.Find("vocabRace").gameObject;
                vocabrace.SetActive(true);

            }
            else if (milestone == "7")
            {

            }

        }
        else if (level == "L2")
        {

        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
