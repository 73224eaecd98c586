using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class VRscor : MonoBehaviour
{
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	public AudioClip right;
	public AudioClip wrong;
	public Sprite fail;
	AudioSource speaker;
	Transform panel;
	Image Up;
	Image Down;
	public int life = 2;
	public int points;
	public delegate void restart(string mes);
	public static event restart OnRestart;
	static VRscor kept;
	void Restarted(string mes)
	{
		OnRestart(mes);
	}
	void Awake()
	{
		// Kept across scene loads, so life and points carry over the reload, while the scene
		// objects cached below come back null and are looked up again. The reloaded scene's own
		// score script leaves at once, so each result is scored once.
		if (kept)
		{
			Destroy(this);
			return;
		}
		kept = this;
		DontDestroyOnLoad(gameObject);
	}
	void OnEnable()
	{
		VRpoint.Onpass += score;
	}
	void OnDisable()
	{
		VRpoint.Onpass -= score;
	}
	void score(string mes)
	{
		if(speaker == null)
		{
			print("speaker is null");
			speaker = GameObject.Find("bus3").transform.Find("Canvas").transform.Find("Image").transform.Find("Audio Source").gameObject.GetComponent<AudioSource>();
		}
		print("speaker is NOT null");
		
		if(panel == null)
		{
			print("panel is null");
			panel = GameObject.Find("EX").transform.Find("vocabRace").transform.Find("Canvas").transform.Find("Panel");
			Up = panel.transform.Find("L1").gameObject.GetComponent<Image>();
			Down = panel.transform.Find("L2").gameObject.GetComponent<Image>();
		}
		// Messages other than "c" and "i" are ignored.
		if(mes == "c")
		{
			speaker.clip = right;
			speaker.Play();
			points++;
		}
		else if(mes == "i")
		{
			speaker.clip = wrong;
			speaker.Play();
			// From the starting 2, the first miss greys L2, the second greys L1, and the third
			// (life -1) restarts.
			life--;
			if(life == 1)
			{
				Down.sprite = fail;
			}
			else if(life == 0)
			{
				Up.sprite = fail;
			}
			else if(life == -1)
			{

				speaker.clip = wrong;
				speaker.Play();
				StartCoroutine(reretaftersecs());
				Restarted("terrain");
			}
		}
	}
	IEnumerator reretaftersecs()
	{
		yield return new WaitForSeconds(1f);
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
		// The restarted run has both lives again.
		life = 2;
	}

}
