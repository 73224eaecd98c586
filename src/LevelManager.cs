/*
 * Runs the menu's registration flow and resumes saved progress, keeping the player record as
 * Playerstat JSON under the "player" PlayerPrefs key. In the Menu scene, Start calls
 * initializemenu. With nothing saved, initializemenu shows the name input and enters registration
 * mode; otherwise it loads the record into savedPlayer and shows the panel. Update redraws the
 * menu every frame from registerationStep. registernext advances that step and, after the last
 * one, writes a new record and loads posttask. gameresume continues from the saved level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour {

    public string level;
    public string milestone;
    /// <summary>
    /// Current registration step: "username", "gender", "age" or "done"; each registernext call
    /// moves it one step.
    /// </summary>
    string registerationStep;

    public Transform menu_canvas;

    string username;
    string age;
    string gender;
    /// <summary>
    /// Set in Start when the active scene is named Menu; Update does nothing unless it is true.
    /// </summary>
    public bool isThisMenuScene;
    public Text mes;
    GameObject okbut;
    /// <summary>
    /// ps is filled in and saved by setplayerpref.
    /// </summary>
    Playerstat ps = new Playerstat();
    Playerstat savedPlayer = new Playerstat();

       // Use this for initialization
	void Start () {
        string json;

        
        json = PlayerPrefs.GetString("player");
        Playerstat player;
        player = JsonUtility.FromJson<Playerstat>(json);
        
        if(SceneManager.GetActiveScene().name == "Menu")
        {
            isThisMenuScene = true;
        }

        // level is reset to "menu" before initializemenu, which switches it to "registration" when
        // no record is saved.
        level = "menu";
        if(isThisMenuScene)
        initializemenu();

        if(SceneManager.GetActiveScene().name == "terrain" && level == "L1" && milestone == "1")
        {
            print("level1---milestone 1");
        }

        
	}


    /// <summary>
    /// Any value other than "male" or "female" leaves gender as it was; Update keeps the ok button
    /// hidden while gender is still null.
    /// </summary>
    public void genderButton(string gen)
    {
        if(gen == "male")
        {
            gender = "male";
            print("m");
        }else if(gen == "female")
        {
            gender = "female";
        }
    }
   
	// Update is called once per frame
	void Update () {
		if(isThisMenuScene)
        {
            
                // The panel text is refreshed every frame from username, so changes made by
                // initializemenu or createnewaccount show on the next frame.
                menu_canvas.Find("panel").gameObject.GetComponent<Text>().text = username;
          

            if(level == "tut")
            {
            }
            // In registration, each step sets its own widgets' visibility again every frame rather
            // than once on entry.
            if (level == "menu" || level == "registration")
            {
                if (registerationStep == "username")
                {
                    mes.text = "Type Your name";
                    // The ok button appears once the typed name is longer than three characters,
                    // for example four letters; this branch never hides it again.
                    if (menu_canvas.Find("usern").gameObject.GetComponent<InputField>().text.Length > 3)
                        menu_canvas.Find("ok").gameObject.SetActive(true);

                }


                else if (registerationStep == "gender")
                {
                    mes.gameObject.SetActive(true);
                    mes.text = "Your Gender";
                    menu_canvas.Find("usern").gameObject.SetActive(false);
                    menu_canvas.Find("gender").gameObject.SetActive(true);
                    if (gender == null)
                    {
                        menu_canvas.Find("ok").gameObject.SetActive(false);
                    }
                    else
                        menu_canvas.Find("ok").gameObject.SetActive(true);



                }
                else if (registerationStep == "age")
                {
                    mes.text = "Your Age";
                    menu_canvas.Find("gender").gameObject.SetActive(false);
                    // ok is hidden and then shown again in the same frame when the dropdown value
                    // is 0, 1 or 2; for example, value 1 gives age "7-15". Any other value leaves
                    // ok hidden and age unchanged.
                    menu_canvas.Find("ok").gameObject.SetActive(false);
                    menu_canvas.Find("age").gameObject.SetActive(true);
                    if (menu_canvas.Find("age").gameObject.GetComponent<Dropdown>().value == 0)
                    {
                        age = "3-7";
                        menu_canvas.Find("ok").gameObject.SetActive(true);
                    }
                    else if (menu_canvas.Find("age").gameObject.GetComponent<Dropdown>().value == 1)
                    {
                        age = "7-15";
                        menu_canvas.Find("ok").gameObject.SetActive(true);
                    }
                    else if (menu_canvas.Find("age").gameObject.GetComponent<Dropdown>().value == 2)
                    {
                        age = "15-99";
                        menu_canvas.Find("ok").gameObject.SetActive(true);
                    }


                }
            }
        }
	}


    /// <summary>
    /// Each call moves one step along username, gender, age, done. Reaching done does not save
    /// anything; only a further call while at done saves the record and loads posttask.
    /// </summary>
    public void registernext()
    {
        
        

        if (registerationStep == "username")
        {
            registerationStep = "gender";
        }
        else if (registerationStep == "gender")
        {
            registerationStep = "age";

        }
        else if (registerationStep == "age")

        {
            registerationStep = "done";

        }else if(registerationStep == "done" )
        {

            mes.text = "Loaaaaaaaaaaaaaaaaaaading";
            
            setplayerpref();

            
                SceneManager.LoadScene("posttask");
           
        }

    }

    /// <summary>
    /// Builds the record from the chosen age and gender plus fixed starting values (3700 saved, 10
    /// in pocket, level L1, milestone 1), and overwrites any saved player.
    /// </summary>
    void setplayerpref()
    {



        ps.age = age;
        ps.gender = gender;
        ps.username = "RUMI v0.2";
        ps.moneyInSaving = 3700f;
        ps.cashInPocket = 10f;
        ps.level = "L1";
        ps.milestone = "1";
        string TosaveString = JsonUtility.ToJson(ps);
        PlayerPrefs.SetString("player", TosaveString);
    }
    
    /// <summary>
    /// Deletes the saved record and rebuilds the menu; with no record, initializemenu switches to
    /// registration.
    /// </summary>
    public void createnewaccount()
    {
        menu_canvas.Find("panel").gameObject.SetActive(false);
        PlayerPrefs.DeleteKey("player");
        username = "";
       
       
        hidealarm();
        initializemenu();
    }
    public void showAlarm()
    {
        menu_canvas.Find("stagain").gameObject.SetActive(true);
    }
    public void hidealarm()
    {
        menu_canvas.Find("stagain").gameObject.SetActive(false);
    }

    public void initializemenu()
    {
       
        string json;

        json = PlayerPrefs.GetString("player");
        // PlayerPrefs.GetString returns an empty string for a missing key, so this branch handles
        // a first run or a deleted record.
        if(json == "")
        {
            // Outside the Menu scene, a missing record changes nothing here.
            if (SceneManager.GetActiveScene().name == "Menu")
            {
                InputField inputfield = menu_canvas.Find("usern").gameObject.GetComponent<InputField>();

                print("no user data");

                menu_canvas.Find("res").gameObject.SetActive(false);
                menu_canvas.Find("age").gameObject.SetActive(false);
                menu_canvas.Find("gender").gameObject.SetActive(false);
                menu_canvas.Find("new").gameObject.SetActive(false);
                menu_canvas.Find("usern").gameObject.SetActive(true);




               


                // Registration starts at the gender step.
                registerationStep = "gender";
                username = "";
                level = "registration";
            }

        }else
        {
            Playerstat player = JsonUtility.FromJson<Playerstat>(json);
            // savedPlayer keeps the loaded record for gameresume.
            savedPlayer = player;
            menu_canvas.Find("panel").gameObject.SetActive(true);
            menu_canvas.Find("usern").gameObject.SetActive(false);
            username = savedPlayer.username;
            level = "menu";

        }

        
        
  
        
	    
	}


    /// <summary>
    /// Only level L1 is acted on: it resets the milestone to 1, saves the record and requests
    /// posttask. "sc1" and any other level do nothing.
    /// </summary>
    public void gameresume()
    {
        

        level = savedPlayer.level;
        
        switch(level)
        {
            case "L1":
                savedPlayer.milestone = "1";
                string json;
                json = JsonUtility.ToJson(savedPlayer);
                PlayerPrefs.SetString("player", json);
                // LoadScene takes effect on the next frame, so the loading message below is still
                // shown on this scene's text.
                SceneManager.LoadScene("posttask");
               
                mes.gameObject.SetActive(true);
                mes.text = "loadiiiiiiiiiiiiiiiiiiiiiiing";
                break;
            case "sc1":
                break;
        }
        
    }
}
