/*
 * Vehicle shop screen. It tracks a selected index, shows that car and its spec bar, and stores
 * ownership and cash in PlayerPrefs. Ownership keys are "Vehicle" plus the index plus 1. Every
 * change of selection or purchase calls SetLock again to update the view, the cash text and the
 * lock state.
 */
using UnityEngine;
using UnityEngine.UI;

public class VehcileSelectionScript : MonoBehaviour {

	public GameObject[] vehciles;
	public GameObject[] specBars;
	public int[] vehiclePrices;
	public GameObject loading;
	public GameObject mainMenuPanel,levelSelevtinoPanel,unlockDialog,insufficientcashDialog;
	public GameObject buyButton,lockedImage;
	public Text totalEarningText,carPriceText;
	/// <summary>
	/// Static, so it can be read without an instance, but OnEnable resets it to 0.
	/// </summary>
	public static int vehcileindex=0;



	void OnEnable(){
		// Marks the first vehicle as owned, so there is always at least one car to select.
		PlayerPrefs.SetInt ("Vehicle1",1);
		vehcileindex = 0;
		SetLock ();
	}

	public void SetLock(){
		Debug.Log (vehcileindex);
		SetSpecificCar ();

		totalEarningText.text = "$" + PlayerPrefs.GetInt ("TotalEarning");

		CheckPrefs ();
	}

	public void LeftButonClick(){
		vehcileindex--;
		if(vehcileindex< 0)
		{
			// Wraps around. For example, with 3 vehicles, pressing left at index 0 gives index 2.
			vehcileindex=vehciles.Length-1;
		}
		SetLock ();
	}
	public void RightButtonClick(){
		vehcileindex++;
		if (vehcileindex >= vehciles.Length) {
			vehcileindex = 0;
		}
		SetLock ();
	}
	private void SetSpecificCar(){
		// Assumes specBars has at least as many entries as vehciles. It hides all of them, then
		// shows only the selected pair.
		for (int i = 0; i < vehciles.Length; i++) {
			vehciles [i].SetActive (false);
			specBars [i].SetActive (false);
		}
		vehciles [vehcileindex].SetActive (true);
		specBars [vehcileindex].SetActive (true);	
	}
	public void BuyButtonClick(){
		// The unlock dialog opens only for an unowned car when the cash is at least its price. Any
		// other case, including an owned car, shows the insufficient-cash dialog. A missing
		// TotalEarning key reads as 0.
		if (PlayerPrefs.GetInt ("Vehicle" + (vehcileindex + 1)) == 0 && PlayerPrefs.GetInt ("TotalEarning") >= vehiclePrices [vehcileindex]) {
			unlockDialog.SetActive (true);
		} else {
			insufficientcashDialog.SetActive (true);
		}

	}
	public void UnloackDialogYesButton(){
		// Charges without checking the cash again, so it relies on BuyButtonClick having opened
		// the dialog.
		PlayerPrefs.SetInt ("TotalEarning", (PlayerPrefs.GetInt ("TotalEarning") - vehiclePrices [vehcileindex]));
		unlockDialog.SetActive (false);
		PlayerPrefs.SetInt ("Vehicle" + (vehcileindex + 1), 1);
		SetLock ();
	}

	private void CheckPrefs(){
		// Owned cars hide the lock and buy button and show "Owned". Other cars show their price
		// from vehiclePrices.
		if (PlayerPrefs.GetInt ("Vehicle" + (vehcileindex + 1)) == 1) {
			lockedImage.SetActive (false);
			buyButton.SetActive (false);
			carPriceText.text = "Owned";
		}
		else {
			lockedImage.SetActive (true);
			buyButton.SetActive (true);
			carPriceText.text = "$" + vehiclePrices [vehcileindex];	
		}
	}
	public void backButtonClick(){
		mainMenuPanel.SetActive (true);
		gameObject.SetActive (false);
	}

	public void SlectButtonClick(){
		// Only owned cars continue to level selection. For any other car, the insufficient-cash
		// dialog is shown.
		if (PlayerPrefs.GetInt ("Vehicle" + (vehcileindex + 1)) == 1) {
			levelSelevtinoPanel.SetActive (true);
			transform.gameObject.SetActive (false);
		} else {
			insufficientcashDialog.SetActive (true);
		}
	}
}
