/*
 * Acts as a kill volume: a collider tagged Player, Lifter or cage entering this trigger fails the
 * level, and other tags are ignored.
 */
using UnityEngine;

public class DeadZone : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        string tag = other.gameObject.tag;
        if (tag == "Player" || tag == "Lifter" || tag == "cage")
            Jaldevo.GameManager.instance.LevelFailed();
    }
}
