/*
 * Starts the gate animation and disables the collider when a TruckBody enters.
 */
using UnityEngine;

public class OpenJungleGate : MonoBehaviour {

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "TruckBody") {
			GetComponent<Animator> ().enabled = true;
			GetComponent<BoxCollider> ().enabled = false;
		}
	}
}
