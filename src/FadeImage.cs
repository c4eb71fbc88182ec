/*
 * Plays a fade each time this object is enabled: the Image alpha rises to full over one second,
 * then falls to zero over 1.5 seconds, and the object deactivates itself. The joystick is disabled
 * when the fade starts and is not re-enabled here.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FadeImage : MonoBehaviour {

    private GameObject joyStick;
	// Use this for initialization
	void Awake () {
        // Needs an EasyJoystick in the scene at Awake, or this line throws.
        joyStick = FindObjectOfType<EasyJoystick>().gameObject;
	}

    void OnEnable()
    {
        joyStick.GetComponent<EasyJoystick>().enabled = false;
        StartCoroutine(ImageFade());
    }

    IEnumerator ImageFade()
    {
        GetComponent<Image>().CrossFadeAlpha(1, 1, true);
        yield return new WaitForSeconds(1);
        GetComponent<Image>().CrossFadeAlpha(0, 1.5f, true);
        
        yield return new WaitForSeconds(1.5f);
        // Deactivating stops the coroutine, and a later SetActive(true) restarts the fade through
        // OnEnable.
        this.gameObject.SetActive(false);

    }
}
