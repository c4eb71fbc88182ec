/*
 * Controls one level scene and is reachable through the static instance. Awake works out the level
 * number from the build index, fills per-level limits that other scripts read through the getters,
 * and in some scenes finds the player car and its arrow. The countdown runs only after
 * OKbuttonClick, and when it runs out the time-up panel appears. Pause, resume, complete, fail and
 * time-up all drive the global Time.timeScale and AudioListener.volume. Completing the highest
 * unlocked level can raise the "UnlockedLevel" PlayerPrefs value.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;


namespace Jaldevo
{

    public class GameManager : MonoBehaviour
    {
        public GameObject gameCam;
        public GameObject Timer;
        private int levelCages;
        private int vehicleNo;
        private int levelAnimals;
        private int levelCollisions;
        [HideInInspector]
        private int enemyRand;
        Transform playerCar;
        public Transform[] playerCarSpawnPoints;
        public bl_MiniMap map;

        public GameObject pasuePanel;
        public GameObject loading;
        public GameObject levelCompleteDialog;
        public GameObject levelFialedDialog;
        public GameObject levelTimeUp;
        public GameObject levelCam;
        public Text objectIveText;
        public int[] levelHits;
        public Text hitText;
        int hitCount;
        Text timeText;
        int levelPrefs;
        bool isGameOver;
        bool canCalculateTime;
        bool levelcomplete;
        float myTime;
        Coroutine adCoroutine;
        public Text levelCompleteTime;

        public static GameManager instance;
        GameObject arrow;

        void Awake()
        {
            levelcomplete = false;
            instance = this;

            // The scene at build index n becomes level n - 1, for example build index 3 gives
            // level 2. This replaces the value the selection screen stored.
            LevelSelcectionScript.selectedLevelNumber = SceneManager.GetActiveScene().buildIndex - 1;
            Debug.Log(LevelSelcectionScript.selectedLevelNumber);
            SetCagesObjectivesAndTime();
            // The check compares the build index, not the level number. Build indices 2, 4, …, 12
            // skip this lookup and leave playerCar and arrow null, so EnterVehicle and the car
            // branch of CRLevelComplete depend on it.
            if (CheckIfLevelNumberIsNot(2, 4, 6, 8, 10, 12))
            {
                playerCar = GameObject.FindGameObjectWithTag("Player").transform;
                arrow = playerCar.FindChild("Arrow").gameObject;
            }
            timeText = Timer.GetComponentInChildren<Text>();
            Timer.SetActive(false);
            // Volume and time scale are global and carry over scene loads. Pause, complete, fail
            // and time-up lower them, so they are restored here.
            AudioListener.volume = 1;
            levelPrefs = LevelSelcectionScript.selectedLevelNumber;
            Time.timeScale = 1;

        }



        public void SHowAdmob()
        {
        }




        // Use this for initialization
        void Start()
        {
            Initialize();
        }

        // Update is called once per frame
        void Update()
        {
            // Stays false until OKbuttonClick, so the timer does not run before the player
            // confirms.
            if (canCalculateTime)
            {
                TimeCalculation();
            }
        }


        /// <summary>
        /// Switches from the game camera to the animated level camera and, where a car exists,
        /// removes control and freezes its Rigidbody. gameCam may be unassigned, hence the null
        /// check.
        /// </summary>
        public IEnumerator CRLevelComplete()
        {
            levelcomplete = true;
            if (gameCam != null)
            {
                gameCam.SetActive(false);
            }

            levelCam.GetComponent<Camera>().enabled = true;
            levelCam.GetComponent<Animator>().enabled = true;
            if (CheckIfLevelNumberIsNot(2, 4, 6, 8, 10, 12))
            {
                playerCar.GetComponent<RCCCarControllerV2>().canControl = false;
                playerCar.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                arrow.SetActive(false);
            }

            yield return new WaitForSeconds(3);
        }





        void Initialize()
        {
            canCalculateTime = false;
        }



        /// <summary>
        /// Fields a case does not set keep their default of 0. For example, level 3 sets no
        /// levelCages, so getLevelCages returns 0. The default case leaves myTime at 0, so the
        /// countdown goes negative on its first frame and calls TimeUp.
        /// </summary>
        void SetCagesObjectivesAndTime()
        {
            switch (LevelSelcectionScript.selectedLevelNumber)
            {
                case 0:
                    levelCollisions = 4;
                    myTime = 150f;
                    break;
                case 1:
                    levelCages = 2;
                    levelAnimals = 2;
                    levelCollisions = 2;
                    myTime = 60f;
                    break;
                case 2:
                    levelCages = 2;
                    levelCollisions = 5;
                    myTime = 150f;
                    break;
                case 3:
                    levelCollisions = 5;
                    levelAnimals = 2;
                    myTime = 80f;
                    break;
                case 4:
                    levelCages = 2;
                    levelCollisions = 5;
                    myTime = 200f;
                    break;
                case 5:
                    levelCages = 3;
                    levelAnimals = 3;
                    myTime = 100f;
                    break;
                case 6:
                    levelCollisions = 5;
                    myTime = 150f;
                    break;
                case 7:
                    levelAnimals = 3;
                    levelCollisions = 5;
                    myTime = 120f;
                    break;
                case 8:
                    levelCages = 0;
                    levelCollisions = 5;
                    myTime = 120f;
                    break;
                case 9:
                    levelAnimals = 4;
                    myTime = 100f;
                    break;
                case 10:
                    levelCollisions = 4;
                    myTime = 130f;
                    break;
                case 11:
                    levelAnimals = 4;
                    myTime = 150f;
                    break;
                default:
                    levelCages = 0;
                    levelCollisions = 0;
                    break;
            }


        }

        public void OKbuttonClick()
        {
            Timer.SetActive(true);
            canCalculateTime = true;
        }

        /// <summary>
        /// WaitForSeconds uses scaled time, so at 0.3 the 3-second wait lasts about 10 real
        /// seconds. After it, 150 is added to the saved "TotalEarning" and the complete dialog
        /// opens.
        /// </summary>
        public IEnumerator wait()
        {
            Time.timeScale = 0.3f;
            yield return new WaitForSeconds(3);
            PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning") + 150);
            LevelComplete();
            StopCoroutine(wait());
        }

        #region Help Funcitons

        //Funciton to check that if a level number is level not equal to any of these(2, 4, 6, 8, 10, 12) for the true value
        bool CheckIfLevelNumberIsNot(params int[] levelNums)
        {
            // Counts the given numbers the build index differs from. The result is true only when
            // it differs from all of them, and an empty list gives true (0 == 0).
            int counter = 0;
            foreach (int num in levelNums)
            {
                if (SceneManager.GetActiveScene().buildIndex != num)
                {
                    counter++;
                }
            }
            if (counter == levelNums.Length)
            {
                return true;
            }

            return false;
        }

        #endregion

        ////  Time calculations 
        void TimeCalculation()
        {
            // Once the level is complete the countdown stops and the last shown time stays.
            if (levelcomplete == true)
            {
                return;
            }
            if (myTime >= 0 && !isGameOver)
            {
                myTime -= Time.deltaTime;
                // Below 60 it shows whole seconds, for example 45.7 gives "45Sec". Otherwise it
                // shows m:ss, for example 125.3 truncates to 125 and gives "2:05".
                if (myTime < 60)
                {
                    timeText.text = ((int)myTime).ToString() + "Sec";
                }
                else
                {
                    string minutes = string.Format("{0}:{1:00}", (int)myTime / 60, (int)myTime % 60);
                    timeText.text = minutes;
                }
            }
            else
            {
                // isGameOver keeps the countdown from resuming after time runs out.
                TimeUp();
                isGameOver = true;
            }
        }

        //// Restart Game
        public void Restart()
        {
            loading.SetActive(true);
            Time.timeScale = 1;
            // Reloads the scene that is currently loaded.
            Application.LoadLevel(Application.loadedLevel);
        }
        public void PasueButtonClick()
        {
            // The handle is kept so Resume can stop a pending ad.
            adCoroutine = StartCoroutine(ShowUnityAdWhenReady());
            AudioListener.volume = 0;
            pasuePanel.SetActive(true);
            Time.timeScale = 0.00001f;
        }
        IEnumerator ShowUnityAdWhenReady()
        {
            // Polls readiness every half second, then shows the ad once.
            while (!Advertisement.IsReady())
            {
                yield return new WaitForSeconds(.5f);
            }
            Advertisement.Show();
        }
        //// go to Menu

        public void Menu()
        {
            loading.SetActive(true);
            Time.timeScale = 1;
            Application.LoadLevel("MainMenu");
        }

        //// Resume game 

        public void Resume()
        {
            // An ad still waiting from the pause is not shown once play goes on.
            if (adCoroutine != null) StopCoroutine(adCoroutine);
            Time.timeScale = 1;
            AudioListener.volume = 1;
            pasuePanel.SetActive(false);
        }
        //// Go to next Level

        public void NextButtonClick()
        {
            Time.timeScale = 1;
            // Loads the scene "Level" + n only while n stays below 12. At 12 the number still
            // rises but nothing loads.
            LevelSelcectionScript.selectedLevelNumber++;
            if (LevelSelcectionScript.selectedLevelNumber < 12)
            {
                Application.LoadLevel("Level" + LevelSelcectionScript.selectedLevelNumber);
            }
        }

        //// Level Complete

        public void LevelComplete()
        {
            ShowInterstitial();
            Time.timeScale = 0;
            AudioListener.volume = 0;
            // Unlocks only when this level is the highest unlocked one and below 10. For example,
            // with UnlockedLevel 4, finishing level 3 raises it to 5, while replaying level 2
            // changes nothing.
            if (LevelSelcectionScript.selectedLevelNumber < 10 && LevelSelcectionScript.selectedLevelNumber == PlayerPrefs.GetInt("UnlockedLevel") - 1)
            {
                PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel") + 1);
            }
            levelCompleteDialog.SetActive(true);
        }

        //// Level Failed
        public void LevelFailed()
        {
            ShowInterstitial();
            Time.timeScale = 0;
            AudioListener.volume = 0;

            levelFialedDialog.SetActive(true);
        }

        void ShowInterstitial()
        {
            AdsTest._ShowAdmobIntertitial();

        }
        public void TimeUp()
        {
            Time.timeScale = 0;
            AudioListener.volume = 0;
            levelTimeUp.SetActive(true);
        }

        ////Getters
        public int getLevelCages()
        {
            return levelCages;
        }
        public int getLevelCollisions()
        {
            return levelCollisions;
        }
        public int getLevelAnimals()
        {
            return levelAnimals;
        }
        public GameObject getLevelCam()
        {
            return levelCam;
        }

        /// <summary>
        /// Points the minimap at the car and turns its controller, the game camera and the arrow
        /// on. It relies on playerCar and arrow found in Awake.
        /// </summary>
        public void EnterVehicle()
        {
            map.m_Target = playerCar.gameObject;
            playerCar.GetComponent<RCCCarControllerV2>().enabled = true;
            gameCam.SetActive(true);
            arrow.SetActive(true);
        }
    }
}
