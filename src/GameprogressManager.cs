/*
 * Tracks three lives as a list of flags and shows them as sprites on the life1 to life3 children
 * of lifepanel. DirectionHandle.onlifechange and Player.onwronchoice both lead to visualizelife.
 * On "decr", visualizelife clears the highest-index life still left and repaints all three icons
 * with corr or incorr.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameprogressManager : MonoBehaviour
{
    private List<bool> life = new List<bool>();
    private List<Transform> lives = new List<Transform> { };

    public Sprite corr;
    public Sprite incorr;

    public Transform lifepanel;
    // Use this for initialization
    void Start()
    {
        print("progress");

        for (int i = 0; i < 3; i++)
        {
            life.Add(true);
        }

        for (int i = 0; i < 3; i++)
        {
            print(life[i]);
        }

        // lives lines up index for index with life, so life[0] is shown by the child named life1
        // and life[2] by life3.
        for (int i = 1; i < 4; i++)
        {
            lives.Add(lifepanel.Find("life" + i));
        }

        for (int i = 0; i < 3; i++)
        {
            lives[i].GetComponent<Image>().sprite = corr;

        }
    }
    private void OnEnable()
    {
        DirectionHandle.onlifechange += new DirectionHandle.lifehandle(handlelife);
        Player.onwronchoice += new Player.Wrongchoice(decreaseLife);
    }
    private void OnDisable()
    {
        // Let go of the static events, so a destroyed manager no longer handles them.
        DirectionHandle.onlifechange -= new DirectionHandle.lifehandle(handlelife);
        Player.onwronchoice -= new Player.Wrongchoice(decreaseLife);
    }
    public void decreaseLife(string decOrInc)
    {
        print("gameprogress" + decOrInc);
        visualizelife(decOrInc);

    }


    // Update is called once per frame
    void Update()
    {

    }

    void handlelife(string DecOrInc)
    {
        print("gameprogress" + DecOrInc);
        visualizelife(DecOrInc);
    }

    void visualizelife(string change)
    {
        // Once no life is left, any further change only prints the game-over message, and the
        // icons stay as they are.
        if (life.Contains(true))
        {

            if (change == "decr")
            {
                // Lives are lost from the end: starting from three, the first "decr" clears
                // life[2] and the next clears life[1].
                for (int i = 2; i > -1; i--)
                {
                    if (life[i])
                    {
                        life[i] = false;
                        break;
                    }
                }


                // All three icons are repainted, not only the one that changed; strings other than
                // "decr" and "inc" change nothing.
                for (int i = 2; i > -1; i--)
                {

                    if (life[i])
                    {
                        lives[i].GetComponent<Image>().sprite = corr;
                    }
                    else if (!life[i])
                    {
                        lives[i].GetComponent<Image>().sprite = incorr;
                    }
                }
            }
            else if (change == "inc")
            {


            }
        }
        else
        {
            print("game Over");
        }
    }
}
