/*
 * Fails the level when this trigger touches a collider tagged Collideable or deadzone; tag
 * comparisons are exact and case-sensitive.
 */
using UnityEngine;

public class ControllableAnimalTrigger : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        string tag = other.gameObject.tag;
        if (tag == "Collideable" || tag =="deadzone")
            Jaldevo.GameManager.instance.LevelFailed();
    }
}
