using UnityEngine;

/// <summary>
/// Start and Update are empty; adding this component changes no behavior.
/// </summary>
public class Banneradd : MonoBehaviour {
    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }
}
