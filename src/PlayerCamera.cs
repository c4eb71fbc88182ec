/*
 * Plays an intro camera driven by an Animator. While the intro is enabled, the car found in Awake
 * cannot take input. Each of the two public methods ends the intro: it hides the Skip object,
 * shows pause, the fade image, the truck objective and tips, turns on PersonCam and deactivates
 * this object.
 */
using UnityEngine;
 
public class PlayerCamera : MonoBehaviour {
    public GameObject pause;
    public GameObject PersonCam;

    RCCCarControllerV2 activeCar;
	
	void Awake()
    {
        // Looked up once in Awake; if there are several cars, FindObjectOfType returns only one of
        // them.
        activeCar = FindObjectOfType<RCCCarControllerV2>();
	}

    void OnEnable()
    {
        // canControl is not restored here; TriggerController sets it true when a vehicle is
        // entered.
        if (activeCar != null)
            activeCar.canControl = false;
    }
	// Use this for initialization
	void Start () {
       
	}
	

    public void EnablePlayerControls() {
        // GameObject.Find returns only active objects, so Skip must still be active when this
        // runs.
        GameObject.Find("Skip").SetActive(false);
        UIManager.instance.GetFadeImage().gameObject.SetActive(true);
        GetComponent<Animator>().enabled = false;
        GetComponentInChildren<Camera>().enabled = false;
        pause.SetActive(true);
        // Unlike EnableControlsFirstLevel, this method allows a missing PersonCam and also stops
        // the Animator and the child camera.
        if (PersonCam != null)
        {
            PersonCam.SetActive(true);
        }
        UIManager.instance.getTruckObjective().SetActive(true);
        UIManager.instance.Tips.SetActive(true);
        gameObject.SetActive(false);
    }
    public void EnableControlsFirstLevel()
    {
        GameObject.Find("Skip").SetActive(false);
        pause.SetActive(true);
        UIManager.instance.GetFadeImage().gameObject.SetActive(true);
        UIManager.instance.getTruckObjective().SetActive(true);
        UIManager.instance.Tips.SetActive(true);
        PersonCam.SetActive(true);
        gameObject.SetActive(false);
    }

    
	
	
}
