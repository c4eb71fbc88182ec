using UnityEngine;

public class Testing : MonoBehaviour {

	// Update is called once per frame
	void Update ()
	{
		// Pressing R reloads the current scene from its initial state.
		if (Input.GetKeyDown (KeyCode.R)) {
			Application.LoadLevel (Application.loadedLevel);
		}
	}
}
