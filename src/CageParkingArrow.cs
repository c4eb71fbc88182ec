using UnityEngine;

/// <summary>
/// Turns this object every frame so its forward axis points at the parking position.
/// </summary>
public class CageParkingArrow : MonoBehaviour {

	public Transform parking;
	// Update is called once per frame
	void Update () {
		transform.LookAt (parking.transform.position);
	}
}
