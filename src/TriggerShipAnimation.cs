/*
 * Turns on the attached Animator when a Player-tagged collider enters.
 */
using UnityEngine;

public class TriggerShipAnimation : MonoBehaviour
{
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Player") {
			GetComponent<Animator> ().enabled = true;
		}
	}
}
