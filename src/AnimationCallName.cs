/*
 * Raises the static onobjcall event with a name string; sendobjName passes this object's own name
 * to every subscriber.
 */
using UnityEngine;

public class AnimationCallName : MonoBehaviour
{
    void Start()
    {

    }


    // Update is called once per frame
    void Update()
    {
    
    }

    void sendobjName()
    {
        callobj(gameObject.name);
    } 

    public void callobj(string s)
    {
        onobjcall(s);
    }
    public delegate void Objectname(string objName);
    static public event Objectname onobjcall;

}
