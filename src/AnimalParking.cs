/*
 * Tints every parkingMesh renderer green when a collider tagged Player enters this object's
 * trigger.
 */
using UnityEngine;

public class AnimalParking : MonoBehaviour {
    public GameObject[] parkingMesh;

    private void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "Player") {
            ChangeColor(Color.green);
        }
    }

    public void ChangeColor(Color color) {
        foreach (GameObject mesh in parkingMesh) {
            // Using material rather than sharedMaterial recolors only this renderer's own material
            // instance.
            mesh.GetComponent<Renderer>().material.SetColor("_Color", color);
        }
    }
}
