/*
 * Plays a timed run of bread and water animations in scene sc3 and plays a matching clip through
 * one AudioSource when an object name arrives. Update hands off to startAnimation, which starts
 * the sc3animation coroutine only when the active scene is named sc3. The coroutine sets the
 * integer parameter go to 1 on each Animator in turn. While the component is enabled, callobject
 * listens to AnimationCallName.onobjcall and picks the bread or water clip from the name it
 * receives.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Autopilot : MonoBehaviour
{

    public Transform breads;
    public Transform waters;

    public string milestone;
    public Animator bread1;
    public Animator bread2;
    public Animator bread3;
    public Animator water1;
    public Animator water2;
    public Animator water3;
    public Animator water4;

    public AudioSource scenespeaker;
    public AudioClip bread;
    public AudioClip water;

    SmallGoods goods = new SmallGoods();

    class SmallGoods
    {
        public string can = "can";
        public string water = "water";
        public string orange = "orange";
        public string coffe = "coffe";
        public string cake = "cake";
        public string soda = "soda";
        public string chips = "chips";
        public string blade = "blade";
        public string knife = "knife";
        public string bread = "bread";
        public AudioClip bread_v;
        public AudioClip twobreads_v;
        public AudioClip water_v;
        public AudioClip twowaters_v;
    }

    void Start()
    {

    }

    void Update()
    {

        startAnimation();
    }

    void startAnimation()
    {
        // The comparison is exact and case-sensitive, so in any other scene nothing starts.
        if (SceneManager.GetActiveScene().name == "sc3")
        {
            print("scene detected");
            StartCoroutine(sc3animation());
        }
    }


    private void OnEnable()
    {
        // The matching removal in OnDisable stops the static event from calling this component
        // while it is disabled or destroyed.
        AnimationCallName.onobjcall += callobject;
    }

    private void OnDisable()
    {
        AnimationCallName.onobjcall -= callobject;
    }

    IEnumerator sc3animation()
    {
        // For example, bread1 fires at 2 s and each later Animator fires 3.5 s after the one
        // before, so water4 fires at 2 + 6 × 3.5 = 23 s.
        float t = 3.5f;
        yield return new WaitForSeconds(2);
        bread1.SetInteger("go", 1);
        yield return new WaitForSeconds(t);
        bread2.SetInteger("go", 1);
        yield return new WaitForSeconds(t);
        water1.SetInteger("go", 1);
        yield return new WaitForSeconds(t);
        bread3.SetInteger("go", 1);
        yield return new WaitForSeconds(t);
        water2.SetInteger("go", 1);
        yield return new WaitForSeconds(t);
        water3.SetInteger("go", 1);
        yield return new WaitForSeconds(t);
        water4.SetInteger("go", 1);

    }

    void callobject(string objName)
    {
        // Bread is tested first and returns, so a name containing both words plays only the bread
        // clip. Contains is case-sensitive, so "Bread" matches neither branch.
        if (objName.Contains("bread"))
        {
            scenespeaker.clip = bread;
            scenespeaker.Play();
            return;
        }

        if (objName.Contains("water"))
        {
            scenespeaker.clip = water;
            scenespeaker.Play();
            print("water...............");
        }

    }
}
