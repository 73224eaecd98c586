/*
 * Tallies lane answers raised by VocabRacePOint: "cor" adds one, and "incor" subtracts three with
 * a floor of zero. Update prints a completion message every frame while the tally is exactly 12.
 */
using UnityEngine;

public class VocabRace : MonoBehaviour {



    public int rightChoices;
    int live = 3;
	// Use this for initialization
	void Start () {
		
	}
    private void OnEnable()
    {
        VocabRacePOint.Onchoice += handlelife;
    }
    private void OnDisable()
    {
        VocabRacePOint.Onchoice -= handlelife;
    }
    void handlelife(string CorIncor)
    {

        print("handled");
        if(CorIncor == "cor")
        {
            print("cor");
            rightChoices++;
        }else if(CorIncor == "incor")
        {
            print("incor");
            // Example: a tally of 2 drops to -1 and is clamped back to 0.
            rightChoices-=3;
            if (rightChoices<0)
            {
                rightChoices = 0;
            }
        }
    }
	// Update is called once per frame
	void Update () {
        if(rightChoices == 12)
        {
            print("task is done");
        }
        if (live<0)
        {
            print("game over");

        }
    }
}
