/*
 * When anything enters, the parent's BoxCollider stops being a trigger.
 */
using UnityEngine;

public class TurnOffColliderPoint : MonoBehaviour
{

    private void OnTriggerEnter(Collider other)
    {
        transform.parent.GetComponent<BoxCollider>().isTrigger = false;



    }
}
