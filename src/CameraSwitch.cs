/*
 * Cycles through objects so that exactly one is active at a time, and shows the active object's
 * name in text.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraSwitch : MonoBehaviour
{
    public GameObject[] objects;   
    public Text text;

    int m_CurrentActiveObject;


    void OnEnable()
    {
        text.text = objects[m_CurrentActiveObject].name;
    }


    public void NextCamera()
    {
        // Wraps around after the last entry: with 3 objects, index 2 goes back to 0.
        var nextActiveObject = m_CurrentActiveObject + 1 >= objects.Length ? 0 : m_CurrentActiveObject + 1;

        for (var i = 0; i < objects.Length; i++)
        {
            objects[i].SetActive(i == nextActiveObject);            
        }

        m_CurrentActiveObject = nextActiveObject;
        text.text = objects[m_CurrentActiveObject].name;
    }
}
