/*
 * Seats the character this script is on in a truck or lifter. While a Player- or Lifter-tagged
 * collider stays in the trigger and its PlayerPos seat is empty, the enter prompt shows. After
 * ToggleEnter sets the flag, the next stay callback seats the character. Seating parents this
 * transform under PlayerPos, hides the mesh and the second child, gives control to the vehicle's
 * RCCCarControllerV2 and has ObjectsManager swap the player objects for the car or lifter objects.
 */
using UnityEngine;

public class TriggerController : MonoBehaviour {
	bool enableText;
	GameObject enterText;
    bool enterPressed;

	// Use this for initialization
	void Start () {
		enableText = false;
	}

	void OnTriggerStay(Collider other){
		// Player- and Lifter-tagged colliders need a direct PlayerPos child, or the childCount
		// reads below throw.
		Transform PlayerPos = other.gameObject.transform.FindChild ("PlayerPos");

		// The Player-tagged collider is the truck, since EnterTruck takes its RCCCarControllerV2.
		if (other.gameObject.tag == "Player") {
			if (PlayerPos.childCount == 0) {
                    UIManager.instance.getEnterText().SetActive(true);
			}
			// enterPressed stays true until a seat succeeds, so a press made away from any vehicle
			// acts on the next stay inside one.
			if (enterPressed)
				EnterTruck (PlayerPos,other);
		}
		if(other.gameObject.tag == "Lifter"){
			if (PlayerPos.childCount == 0) {
                    UIManager.instance.getEnterText().SetActive(true);

			}
                if (enterPressed &&  PlayerPos.childCount == 0)
                    EnterLifter (PlayerPos,other);
		}

		
	}

	public void EnterTruck(Transform playerPos,Collider other){
		if (playerPos.childCount == 0) {
			// Only the truck path turns off the character's AudioListener; the lifter path leaves
			// it on.
			GetComponentInChildren<AudioListener> ().enabled = false;
            UIManager.instance.getEnterText().SetActive(false);
                UIManager.instance.GetFadeImage().gameObject.SetActive(true);
			// Once parented, PlayerPos.childCount becomes 1, which blocks further entries and the
			// prompt.
			transform.SetParent (playerPos);
			transform.localPosition = Vector3.zero;
			transform.localRotation = Quaternion.identity;
			// Expects child 0's first child to hold the SkinnedMeshRenderer, and hides child 1
			// while seated.
			transform.GetChild (0).GetChild (0).GetComponent<SkinnedMeshRenderer> ().enabled = false;
			transform.GetChild (1).gameObject.SetActive (false);
            other.GetComponent<RCCCarControllerV2>().canControl = true;
            ObjectsManager.instance.EnableObjects("car", true);
            ObjectsManager.instance.EnableObjects("player", false);
			other.transform.FindChild("Entrance").gameObject.SetActive(false);
            enterPressed = false;
		}
	}

	public void EnterLifter(Transform playerPos,Collider other){
		if (playerPos.childCount == 0) {
            UIManager.instance.getEnterText().SetActive(false);
                UIManager.instance.GetFadeImage().gameObject.SetActive(true);
			transform.SetParent (playerPos);
			transform.localPosition = Vector3.zero;
			transform.localRotation = Quaternion.identity;
			transform.GetChild (0).GetChild (0).GetComponent<SkinnedMeshRenderer> ().enabled = false;
			transform.GetChild (1).gameObject.SetActive (false);
            other.GetComponent<RCCCarControllerV2>().canControl = true;
			// The lifter's Rigidbody is made non-kinematic, so physics moves it from here on.
			other.GetComponent<Rigidbody>().isKinematic = false;
			ObjectsManager.instance.EnableObjects("lifter",true);
            ObjectsManager.instance.EnableObjects("player", false);
            other.gameObject.transform.FindChild ("Entrance").gameObject.SetActive (false);
			other.gameObject.transform.FindChild ("FakeCharacter").GetChild (0).gameObject.SetActive (true);
            enterPressed = false;
		}
	}
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player" || other.gameObject.tag == "Lifter")
        {
            UIManager.instance.getEnterText().SetActive(false);
        }
    }

    public void ToggleEnter()
    {
        // OnTriggerStay reads this flag, and it is cleared only after a successful entry.
        enterPressed = true;
    }
}
