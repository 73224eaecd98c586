/*
 * Lane trigger that reports which lane the bus collider hit. When an object named colider enters,
 * the lane's own name maps to left, right or mid. That label is raised through the static Onchoice
 * event together with the name of the lane's first child.
 */
using System;
using UnityEngine;

public class Vocabracechoices : MonoBehaviour {
    public delegate void choice(string RightLeftMiddle,string objname);
    public static event choice Onchoice; //C#'s Event Structure

    public void Onchoiced(string rightLeftMid,string objname)//My method
    {
        Onchoice(rightLeftMid,objname);//Calling Observers
    }



    private void OnTriggerEnter(Collider other)
    {
        print(other.gameObject.name);
        if (other.gameObject.name == "colider")
        {
            // mid ,left ,right

            String localname = this.gameObject.name;

            String objName = this.gameObject.transform.GetChild(0).gameObject.name;
            // Any other lane name matches no case and raises nothing.
            switch (localname)
            {
                case "leftVoc":
                    Onchoiced("left",objName);
                    break;
                case "rightVoc":
                    Onchoiced("right",objName);
                    break;
                case "midVoc":
                    Onchoiced("mid",objName);
                    break;
            }

        }
    }
}
