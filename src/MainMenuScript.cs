/*
 * Main menu panel controller. Buttons call its public methods to open links, switch to level
 * selection, or show and answer the exit dialog.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuScript : MonoBehaviour {

	public GameObject exitDialog;
	public GameObject levelSelectionPanel;

	public void LinkClick(string link){
		Application.OpenURL (link);
	}
	void OnEnable () {

		// Restores normal time flow whenever the menu is shown, in case time was scaled to zero
		// before it was shown.
		Time.timeScale = 1;
		SHowAdmob ();
		ToogleSwitch ();
	}
	public void MoreApps(){
		AdsTest.MoreApps ();
	}
	public void Rateus(){
		AdsTest. RateUs ();
	}
	public void SHowAdmob(){
	}
	public void PlayButtonClick(){
		gameObject.SetActive (false);
		levelSelectionPanel.SetActive (true);
	}
	public void ExitDialogYesButton(){
		Application.Quit ();
	}
	public void Exit(){
		exitDialog.SetActive (true);
	}
	public void ExitDialogNoButton(){
		exitDialog.SetActive (false);
	}
	void Update(){
		// On Android, Escape comes from the back button. Holding it keeps reopening the exit
		// dialog every frame.
		if (Application.platform == RuntimePlatform.Android) {
			if (Input.GetKey (KeyCode.Escape)) {
				exitDialog.SetActive (true);
			} 
		}
	}
	public void ToogleSwitch(){
	}
}
