using UnityEngine;

/// <summary>
/// Logs touches only: a tap shorter than 0.9 s logs the hit, and a hold of 2 s or more logs the hit
/// on every frame until release.
/// </summary>
public class Raycast : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }


    private float acumilatedTime;
    private RaycastHit hit;
    private float holdTime = 2f;
    // Touches are read once a frame, as Input updates them, so no release is missed and no delta counted twice.
    void Update()
    {

        // A single '&' evaluates both sides; the result matches '&&' here because neither side has
        // side effects.
        if (Input.touchCount > 0 & Input.touchCount < 2)
        {
            Touch touch = Input.GetTouch(0);


            acumilatedTime += touch.deltaTime;


            if (acumilatedTime >= holdTime)
            {
                if (Physics.Raycast(Camera.main.ScreenPointToRay(touch.position), out hit))
                {
                    Debug.Log(hit.collider.name+"long touch");
                }
            }
            if (touch.phase == TouchPhase.Ended)
            {
                if (acumilatedTime < 0.9f)
                {
                    if (Physics.Raycast(Camera.main.ScreenPointToRay(touch.position), out hit))
                    {
                        Debug.Log("tapped");
                        Debug.Log(hit.collider.gameObject.name);
                    }

                }


                // Reset on every release so the next touch is timed from zero.
                acumilatedTime = 0;
            }


        }
        else
        {
            // No finger, or a second one, ends the touch being timed.
            acumilatedTime = 0;
        }


    }
}
