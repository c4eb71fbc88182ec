/*
 * Runs the level selection panel. On enable it makes sure "UnlockedLevel" is at least 1, removes
 * the lock icon from that many buttons, and resets the selected level to 1. A level button loads
 * "Level" + n only when n is below the unlocked count. The arrow buttons set Animator flags and
 * show the opposite arrow again after a delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LevelSelcectionScript : MonoBehaviour {
    public GameObject[] levelButton;
    public GameObject mainMenuPanel;
    public GameObject loading;
    public GameObject rightbtn;
    public GameObject leftBtn;
	int unLockedLevels;
    public static int selectedLevelNumber;
    public Animator btnAnim;

    void OnEnable()
    {
        // GetInt returns 0 for a missing key, so on first run the value becomes 1.
        if (PlayerPrefs.GetInt("UnlockedLevel") == 0)
        {
            PlayerPrefs.SetInt("UnlockedLevel", 1);
        }
        unLockedLevels = PlayerPrefs.GetInt("UnlockedLevel");
        selectedLevelNumber = 1;
        SetLock();
    }

    public void SHowAdmob()
    {
        AdsTest._ShowAdmobIntertitial();
    }


    public void SetLock()
    {
        // With unLockedLevels 3, buttons 0, 1 and 2 lose their lock, so levelButton needs at least
        // that many entries.
        for (int i = 0; i < unLockedLevels; i++)
        {
            levelButton[i].transform.FindChild("lock").gameObject.SetActive(false);
        }
    }

    public void LevelButton(int levelNumber)
    {
        // This is a strict less-than, so with UnlockedLevel 3 only levels 0 to 2 load, matching
        // the unlocked buttons.
        if(levelNumber < PlayerPrefs.GetInt("UnlockedLevel"))
        {
            loading.SetActive(true);
            selectedLevelNumber = levelNumber;
            SceneManager.LoadScene("Level" + selectedLevelNumber);
        }
       
    }

    public void BackButtonClick()
    {
        mainMenuPanel.SetActive(true);
        gameObject.SetActive(false);
    }

    public void RightBtnClick()
    {

        btnAnim.SetBool("rightclick", true);
        btnAnim.SetBool("leftclick", false);
        StartCoroutine(BtnWait(leftBtn));
    }

    public void LeftBtnClick()
    {
        btnAnim.SetBool("rightclick",false);
        btnAnim.SetBool("leftclick", true);
        StartCoroutine(BtnWait(rightbtn));

    }

    IEnumerator BtnWait(GameObject Btn)
    {
        // The wait is in scaled time, so it takes 0.8 seconds only at time scale 1.
        yield return new WaitForSeconds(.8f);
        Btn.SetActive(true);

    }
}
