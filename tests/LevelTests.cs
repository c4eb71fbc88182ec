/*
 * Covers a level's life from the menu to its end. Selecting a level loads its scene and set-up,
 * and the countdown starts on OK and ends in time-up or stops on completion. The pause panel and
 * the restart, next and menu buttons move between scenes, and completing a level pays out and
 * unlocks the next one. State carried between scenes goes through PlayerPrefs and the static
 * selected level number. GameManager.instance is read again after each scene load.
 */
using Jaldevo;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void LevelButtonLoadsTheLevelAndItsSetUp()
    {
        // Four levels are unlocked, so the button for level 3 is allowed to load it.
        PlayerPrefs.SetInt("UnlockedLevel", 4);
        SceneManager.LoadScene("MainMenu");
        MainMenuScript menu = Object.FindObjectOfType<MainMenuScript>();
        menu.PlayButtonClick();
        menu.levelSelectionPanel.GetComponent<LevelSelcectionScript>().LevelButton(3);

        GameManager game = GameManager.instance;
        Assert.Equal("Level3", SceneManager.GetActiveScene().name);
        Assert.Equal(3, LevelSelcectionScript.selectedLevelNumber);
        // Level 3's set-up is 2 animals, a limit of 5 collisions and no cages.
        Assert.Equal(2, game.getLevelAnimals());
        Assert.Equal(5, game.getLevelCollisions());
        Assert.Equal(0, game.getLevelCages());
        // The frame lets the scene's scripts start before OK. The countdown runs only after OK,
        // and half a second later it reads 1:19 in minutes and seconds.
        Host.Frame(0.02f);
        game.OKbuttonClick();
        Host.Frame(0.5f);
        Assert.Equal("1:19", game.Timer.GetComponentInChildren<Text>().text);
    }

    static Text TimeText(GameManager game) { return game.Timer.GetComponentInChildren<Text>(); }

    [Fact]
    public void CountdownStartsOnOkAndTimesUpAtZero()
    {
        GameManager game = Level(1);
        // A second of frames before OK must leave the timer hidden.
        Frames(1);
        Assert.False(game.Timer.activeSelf);
        game.OKbuttonClick();
        Assert.True(game.Timer.activeSelf);
        Host.Frame(1);
        // Below a minute the text switches to whole seconds with a Sec suffix.
        Assert.Equal("59Sec", TimeText(game).text);
        // After 60.5 s of steps since OK, the time-up panel is still hidden. The next 0.1 s frame
        // shows it and stops time.
        Host.Frame(59.5f);
        Assert.False(game.levelTimeUp.activeSelf);
        Host.Frame(0.1f);
        Assert.True(game.levelTimeUp.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void CountdownShowsMinutesAndStopsWhenTheLevelIsComplete()
    {
        GameManager game = Level(0);
        game.OKbuttonClick();
        Host.Frame(75.5f);
        Assert.Equal("1:14", TimeText(game).text);
        // Completing the level mid-count must freeze the text: 80 more seconds leave it at 1:14
        // and bring no time-up.
        game.StartCoroutine(game.CRLevelComplete());
        Host.Frame(80);
        Assert.Equal("1:14", TimeText(game).text);
        Assert.False(game.levelTimeUp.activeSelf);
    }

    [Fact]
    public void PauseResumeRestartMenuAndNext()
    {
        GameManager game = Level(0);
        // Printed captures console output, where the pause is expected to print an advertisement
        // line. Pausing sets time scale to 0.00001 rather than 0.
        Assert.Contains("Advertisement", Printed(game.PasueButtonClick));
        Assert.True(game.pasuePanel.activeSelf);
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(0.00001f, Time.timeScale);
        game.Resume();
        Assert.False(game.pasuePanel.activeSelf);
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal(1, Time.timeScale);
        // A pause and resume take place while no ad is ready. Making an ad ready afterwards must
        // not show one during the next second.
        UnityEngine.Advertisements.Advertisement.ready = false;
        game.PasueButtonClick();
        game.Resume();
        UnityEngine.Advertisements.Advertisement.ready = true;
        Assert.DoesNotContain("Advertisement", Printed(() => Frames(1)));

        game.Restart();
        // Restart reloads the scene and destroys the old GameManager, which Unity-style equality
        // then reports as null. Later calls therefore go through GameManager.instance.
        Assert.True(game == null);
        Assert.Equal("Level0", SceneManager.GetActiveScene().name);
        GameManager.instance.NextButtonClick();
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);
        GameManager.instance.Menu();
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void NextStaysOnTheLastLevel()
    {
        GameManager game = Level(11);
        // From level 11, Next raises the selected number to 12 but loads no scene, so the same
        // GameManager survives.
        game.NextButtonClick();
        Assert.Equal(12, LevelSelcectionScript.selectedLevelNumber);
        Assert.Equal("Level11", SceneManager.GetActiveScene().name);
        Assert.True(game != null);
    }

    [Fact]
    public void LevelCompleteEarnsUnlocksAndSwapsToTheLevelCamera()
    {
        // With only one level unlocked, finishing level 0 is the case that unlocks the next one.
        PlayerPrefs.SetInt("UnlockedLevel", 1);
        GameManager game = Level(0);
        GameObject truck = GameObject.FindGameObjectWithTag("Player");
        truck.GetComponent<RCCCarControllerV2>().canControl = true;
        // The camera swap, loss of control, freezing and arrow hiding are all expected before any
        // frame runs.
        game.StartCoroutine(game.CRLevelComplete());
        Assert.False(game.gameCam.activeSelf);
        Assert.True(game.levelCam.GetComponent<Camera>().enabled);
        Assert.True(game.levelCam.GetComponent<Animator>().enabled);
        Assert.False(truck.GetComponent<RCCCarControllerV2>().canControl);
        Assert.Equal(RigidbodyConstraints.FreezeAll, truck.GetComponent<Rigidbody>().constraints);
        Assert.False(truck.transform.FindChild("Arrow").gameObject.activeSelf);

        game.StartCoroutine(game.wait());
        // wait() shows the dialog between 9.9 and 10.1 s, together with the 150 earnings and
        // UnlockedLevel rising to 2.
        Frames(9.9f);
        Assert.False(game.levelCompleteDialog.activeSelf);
        Frames(0.2f);
        Assert.Equal(150, PlayerPrefs.GetInt("TotalEarning"));
        Assert.True(game.levelCompleteDialog.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevel"));

        game.levelCompleteDialog.SetActive(false);
        // The level camera's animation event shows the dialog again without unlocking a second
        // time, since level 0 is no longer the last unlocked level.
        Make("LevelCamEvents").AddComponent<LevelCompleteAfterAnimation>().gameObject.SendMessage("LevelComplete");
        Assert.True(game.levelCompleteDialog.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevel"));
    }

    [Fact]
    public void LevelCompleteUnlocksOnlyAfterTheLastUnlockedLevelBelowTen()
    {
        PlayerPrefs.SetInt("UnlockedLevel", 4);
        // With 4 unlocked, finishing level 3 (the last one unlocked) gives 5, and finishing level
        // 1 changes nothing. Finishing level 10 with 11 unlocked also leaves 11.
        Level(3).LevelComplete();
        Assert.Equal(5, PlayerPrefs.GetInt("UnlockedLevel"));
        Level(1).LevelComplete();
        Assert.Equal(5, PlayerPrefs.GetInt("UnlockedLevel"));
        PlayerPrefs.SetInt("UnlockedLevel", 11);
        Level(10).LevelComplete();
        Assert.Equal(11, PlayerPrefs.GetInt("UnlockedLevel"));
    }
}
