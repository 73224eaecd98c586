/*
 * Turns UI button presses into the static events that SceneManage listens to. Each press method
 * only stores a string in direction. On a later frame, Update raises OnPoschange with that string
 * through ChangePos and resets direction to idle, so at most one move is sent per frame. The
 * sit/stand and inventory buttons keep their own toggles, and the inventory one raises OnGuiSet
 * straight away.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiManager : MonoBehaviour
{
    public string direction;
    public string guiset;
    public string playerStanding;
    public bool InventoryShown;
    public delegate void Poschange(string dir);
public static event Poschange OnPoschange;

public delegate void setgui(string order);
public static event setgui OnGuiSet;
     public Sprite standUp;
    public Sprite sitdown;

    // Start is called before the first frame update
    void Start()
    {
        playerStanding = "stand";       
    }

    // Update is called once per frame
    void Update()
    {
        // After the first match, direction becomes idle, so every later check in the same frame
        // fails.
        if (direction == "up" )
        {
            ChangePos("up");
            direction = "idle";
        }

        if (direction == "left" )
        {
            ChangePos("left");
            direction = "idle";
        }

        if (direction == "right" )
        {
            ChangePos("right");
            direction = "idle";
        }

        if (direction == "down" )
        {
            ChangePos("down");
            
            direction = "idle";
        }

        if (direction == "sit" )
        {
            ChangePos("sit");
            
            direction = "idle";
        }
        
         if (direction == "stand" )
        {
            ChangePos("stand");
            direction = "idle";
        }
    }

    public void up()
    {
        Debug.Log("Up pressed");
        direction = "up";

        


    }

     public void down()
    {
        Debug.Log("Down pressed");
        direction = "down";

    

    }

      public void right()
    {
        Debug.Log("Right pressed");
        direction = "right";

       

    }

      public void left()
    {
        Debug.Log("Left pressed");
        direction= "left";

       

    }

    public void sitstand()
    {
        // One button: sits while standing, stands while sitting.
        if (playerStanding == "stand")
        {
            playerStanding = "sit";
        }
        else
        {
            playerStanding = "stand";
        }
        direction = playerStanding;
    }

    public void Dialogue(){

    }
    
    /// <summary>
    /// Both ifs test the flag before it flips, so exactly one of them runs: starting from false,
    /// the first press sends SInv and the next one HInv.
    /// </summary>
    public void ShowInventory()
    {
        if (InventoryShown== true)
        {
            Debug.Log("hide Inventory");
            setdGui("HInv");
        }

        if (InventoryShown== false)
        {
            Debug.Log("Show Inventory");
            setdGui ("SInv");
        }

        InventoryShown = !InventoryShown;
    }

    void ChangePos(string dir)
    {
        // Raising an event that has no subscriber throws, so a listener such as an enabled
        // SceneManage must already be attached.
        OnPoschange(dir);
       
    }

    void setdGui(string order)
    {
        OnGuiSet(order);

        
    }


}
