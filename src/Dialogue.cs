/*
 * Runs a spoken question-and-answer script. AITalk plays each prompt and shows the record button
 * when the clip ends. Pressing the button calls startSpeech, which raises ongettingSpeech with
 * "s". Results come back through the static Onresult and Onmes events: getStat stores the status
 * and re-shows the button after errors, and getAnswer calls conversation. conversation steps
 * through greeting, how, what, five and by, then loads "terrain".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Dialogue : MonoBehaviour {
	/// <summary>
	/// Null from startSpeech until a result arrives; getStat relies on this to spot an "ok" status
	/// that came without any result.
	/// </summary>
	private string[] answers;
	private string state;
	private Text answers_text;
	private Text stat_text;
	private Text ai_text;
	/// <summary>
	/// The "start" button under Canvas; it is hidden 0.4 s after a press and shown again after each
	/// prompt or error.
	/// </summary>
	private Transform recbutton;
	private AudioSource talker;
	public AudioClip sorry, sorry1, sorry2, hello, howReYou, whatis, howMuchIsTenPlusFive, by;
	private Animator help_anim;
	private GameObject help;

	public Text debug;
	/// <summary>
	/// Stage of the script that conversation's switch dispatches on; each correct reply sets the
	/// next stage.
	/// </summary>
	public string intent = "greeting";
    /// <summary>
    /// conversation only reacts when this is 1; for any other value no prompt plays and intent
    /// stays as it is.
    /// </summary>
    public int step = 1;
	/// <summary>
	/// Rebuilt by conversation on every call with the accepted replies for the current intent; a
	/// reply matches only if the whole string is equal.
	/// </summary>
	private List<string> correctanswers = new List<string>();
	public Sprite test;
    Image ques;
	bool firstrun = true;

	/// <summary>
	/// Needs at least one subscriber to ongettingSpeech; with none the event is null and this call
	/// throws.
	/// </summary>
	private void TriggerSpeech(String mode){
		// trigger the event
		ongettingSpeech(mode);
	}

	/*   EVENT DEFINITION */
	// s for start speech
	// p for pause speech
	// e for end speech
	// d for destory the whole speech thing
	public delegate void getSpeech (String mode);
	/// <summary>
	/// Static, so every Dialogue raises the same event, and handlers stay attached until they are
	/// removed.
	/// </summary>
	public static event getSpeech ongettingSpeech;
	

	void OnEnable(){
		// Subscribed here and removed in OnDisable, so a destroyed dialogue no longer hears results.
		SpeechRecognizerDemoSceneManager.Onresult += getAnswer;
		SpeechRecognizerDemoSceneManager.Onmes += getStat;
	}
	void OnDisable(){
		SpeechRecognizerDemoSceneManager.Onresult -= getAnswer;
		SpeechRecognizerDemoSceneManager.Onmes -= getStat;
	}
	void getAnswer(string[] texts){
        answers = texts;
		// Fewer than three alternatives are padded with empty ones, which match no answer.
		if (answers != null && answers.Length < 3) answers = new List<string>(texts) { "", "", "" }.GetRange(0, 3).ToArray();
		if (answers != null) {
			conversation ();
		}

	}

	/// <summary>
	/// An error code or an empty status brings the record button back after 0.1 s so the player can
	/// try again.
	/// </summary>
	void getStat(string stat){
        state = stat;
		if(state == "notalkErr" ||  state == "badtalkErr" || state == "recErr" || state == "cliErr" || state == "permisErr" || state == "intErr" || state == "busyErr" || state == "servErr" || state == ""){
			// restart listening if theres an error sentence is too short
			StartCoroutine(startRec(0.1f));
		}
		// If getAnswer has already run, the AITalk call in conversation shows the button instead.
		if(state == "ok" && answers == null){
			// sentecnce too long
			StartCoroutine(startRec(1.7f));
		}
	}

	// Use this for initialization
	void Start () {
        // Each lookup below expects a "Canvas" object with these named children; a missing child
        // leaves a null that throws here or on first use.
        ques = GameObject.Find ("Canvas").transform.Find ("ques").transform.GetComponent<Image>();
		help_anim = GameObject.Find ("Canvas").transform.Find ("help").transform.GetComponent<Animator>();
		help = GameObject.Find ("Canvas").transform.Find ("help").gameObject;
		//initializing variables
		recbutton = GameObject.Find ("Canvas").transform.Find ("start");
		ai_text = GameObject.Find ("Canvas").transform.Find ("ai_text").GetComponent<Text>();
		talker = GameObject.Find ("Canvas").transform.Find ("talker").GetComponent<AudioSource>();
		answers_text = GameObject.Find ("Canvas").transform.Find ("res").GetComponent<Text>();
		stat_text = GameObject.Find ("Canvas").transform.Find ("condition").GetComponent<Text>();
		ques.gameObject.SetActive (false);
		help.gameObject.SetActive (false);
		
		startConvers();
    }

	/// <summary>
	/// Called from the record button. Clearing answers first lets getStat tell whether this press
	/// produced a result.
	/// </summary>
	public void startSpeech(){
		answers = null;
		TriggerSpeech ("s");
		StartCoroutine (stoptRec());
		if (firstrun) {
			help.SetActive(false);
			// The Animator integer "halp" is set to 1 by startConvers and to 2 here, on the first
			// press only.
			help_anim.SetInteger("halp", 2);
			firstrun = false;
		}
	}

	 IEnumerator stoptRec(){
		yield return new WaitForSeconds (0.4f);
		hideRecButton ();
	}

	void hideRecButton(){
		recbutton.gameObject.SetActive (false);
	}
	IEnumerator startRec(float f){
		yield return new WaitForSeconds (f);
		showRecButton ();
	}
	void showRecButton(){
		recbutton.gameObject.SetActive (true);
	}
	/// <summary>
	/// Plays a prompt clip, shows its text in ai_text, and schedules the record button to return
	/// once the clip has finished.
	/// </summary>
	void AITalk(AudioClip voice , string q){
		talker.clip = voice;
		talker.Play ();
        // extra duration (0.3f)
		float audi_length = voice.length+0.3f;
		ai_text.text = q;
		// With a 2.0 s clip, the button returns 2.3 s after the prompt starts.
		StartCoroutine (startRec (audi_length));
	}
	/// <summary>
	/// Called once from Start. It plays the hello prompt and shows the help overlay, which the
	/// first startSpeech hides.
	/// </summary>
	void startConvers(){
		AITalk (hello, "hello");
		help.SetActive(true);
		help_anim.SetInteger("halp", 1);
	}
	/// <summary>
	/// Runs only when the last status was "ok". Each case compares the first three lowercased
	/// alternatives with its list. A match plays the next prompt and sets intent; a miss replays
	/// the clip with a hint. Because matching is exact, "hi there" does not match "hi".
	/// </summary>
	void conversation(){
        if (state == "ok")
        {
            switch (intent)
            {
                case "greeting":
                    correctanswers.Clear();
                    correctanswers.Add("hi");
                    correctanswers.Add("hello");
                    correctanswers.Add("hey");
                    if (step == 1)
                    {
                        // Checks the first three alternatives; getAnswer pads fewer results with
                        // empty ones.
                        if (correctanswers.Contains(answers[0].ToLower()) 
                            || correctanswers.Contains(answers[1].ToLower()) || correctanswers.Contains(answers[2].ToLower()))
                        {
                            intent = "how";
                            AITalk(howReYou, "how are you");
                        }
                        else
                        {
							AITalk (hello, "hello....(say hi or hello or hey)");
                        }
                        break;
                    }
                    else if (step == 2)
                    {
                        break;
                    }
                    else if (step == 3)
                    {
                        break;
                    }
                    else if (step == 4)
                    {
                        break;
                    }
                    break;
                case "how":
                    correctanswers.Clear();
                    correctanswers.Add("good");
                    correctanswers.Add("fine");
                    correctanswers.Add("i am fine");
                    correctanswers.Add("i am good");
                    correctanswers.Add("fine");
                    correctanswers.Add("i am fine");
                    if (step == 1)
                    {
						if (correctanswers.Contains(answers[0].ToLower()) || correctanswers.Contains(answers[1].ToLower()) 
							|| correctanswers.Contains(answers[2].ToLower()))
                        {
							AITalk (whatis, "what color is this");
							intent = "what";
							// The colour picture appears 2 s after this call, through showquesIe;
							// it is hidden as soon as the colour is answered.
							showques();

                        }
                        else {
							AITalk (howReYou, "say i am good or fine");
                        }
                        break;
                    }
                    else if (step == 2)
                    {
                        break;
                    }
                    else if (step == 3)
                    {
                        break;
                    }
                    else if (step == 4)
                    {
                        break;
                    }
                    break;
                case "what":
                    correctanswers.Clear();
                    correctanswers.Add("red");
                    if (step == 1)
                    {
                        if (correctanswers.Contains(answers[0].ToLower()) || correctanswers.Contains(answers[1].ToLower()) || correctanswers.Contains(answers[2].ToLower()))
                        {
							AITalk (howMuchIsTenPlusFive, "ten plus five");
							intent = "five";
							hideques();
                           
                        }
                        else {
							AITalk (whatis, "isnt it red");
                        }
					break;
                    }
                    else if (step == 2)
                    {
                        break;
                    }
                    else if (step == 3)
                    {
                        break;
                    }
                    else if (step == 4)
                    {
                        break;
                    }
                    break;
                case "five":
					correctanswers.Clear();
					correctanswers.Add("15");
					correctanswers.Add("fifteen");
                    if (step == 1)
                    {
                        if (correctanswers.Contains(answers[0].ToLower()) || correctanswers.Contains(answers[1].ToLower()) || 
							correctanswers.Contains(answers[2].ToLower()))
                        {
							AITalk (by, "good, see you later");
							intent = "by";

                        }
                        else {
							AITalk (howMuchIsTenPlusFive, "10 plus 5");
                        }
					break;
                    }
                    else if (step == 2)
                    {
                        break;
                    }
                    else if (step == 3)
                    {
                        break;
                    }
                    else if (step == 4)
                    {
                        break;
                    }
                    break;
                case "by":
                    correctanswers.Clear();
                    correctanswers.Add("bye");
                    correctanswers.Add("goodbye");
                    correctanswers.Add("see you");
                    correctanswers.Add("see you later");
					correctanswers.Add("have a nice day");
                    correctanswers.Add("by");
                    if (step == 1)
                    {
                        if (correctanswers.Contains(answers[0].ToLower()) || correctanswers.Contains(answers[1].ToLower()) || correctanswers.Contains(answers[2].ToLower()))
                        {
							// No AITalk runs here, so the record button stays hidden while
							// changeScene waits 2 s and then loads "terrain".
							StartCoroutine(changeScene());
                           
                        }
                        else {
							AITalk (by, "say goodbye...");
                        }
					break;
                    }
                    else if (step == 2)
                    {
                        break;
                    }
                    else if (step == 3)
                    {
                        break;
                    }
                    else if (step == 4)
                    {
                        break;
                    }
                    break;
            }
        }
    }
		void showques(){
			StartCoroutine(showquesIe(test));
		}

		IEnumerator showquesIe(Sprite sp){
			yield return new WaitForSeconds(2);
            ques.gameObject.SetActive (true);
			ques.sprite = sp;
		}
    void hideques(){
        ques.gameObject.SetActive (false);
    }

	IEnumerator changeScene(){
		yield return new WaitForSeconds (2);
		SceneManager.LoadScene ("terrain");
		// LoadScene takes effect after the current frame, so this line still runs; debug must be
		// assigned in the Inspector.
		debug.text = "loaaading";
	}
	// Update is called once per frame
	void Update () {
	}
}
