/*
 * Holds references to the fade image and to the objective and prompt objects, and exposes them
 * through a static instance.
 */
using UnityEngine;

public class UIManager : MonoBehaviour {


	public FadeImage fadeImage;
	public GameObject enterText;
	public GameObject objectiveTowardsTruck;
	public GameObject objectiveEndLevel;
	public GameObject Tips;

	public static UIManager instance;

	// Use this for initialization
	void Start () {
		// The first UIManager to run Start becomes the instance, and later ones leave it
		// unchanged. It stays null until a Start has run.
		if (instance == null) {
			instance = this;
		}
	}

	public FadeImage GetFadeImage(){
		return fadeImage;
	}
	public GameObject getEnterText(){
		return enterText;
	}
	public GameObject getTruckObjective(){
		return objectiveTowardsTruck;
	}
	public GameObject getEndObjective(){
		return objectiveEndLevel;
	}


}
