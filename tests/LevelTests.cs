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
        PlayerPrefs.SetInt("UnlockedLevel", 4);
        SceneManager.LoadScene("MainMenu");
        MainMenuScript menu = Object.FindObjectOfType<MainMenuScript>();
        menu.PlayButtonClick();
        menu.levelSelectionPanel.GetComponent<LevelSelcectionScript>().LevelButton(3);

        GameManager game = GameManager.instance;
        Assert.Equal("Level3", SceneManager.GetActiveScene().name);
        Assert.Equal(3, LevelSelcectionScript.selectedLevelNumber);
        Assert.Equal(2, game.getLevelAnimals());
        Assert.Equal(5, game.getLevelCollisions());
        Assert.Equal(0, game.getLevelCages());
        Host.Frame(0.02f);
        game.OKbuttonClick();
        Host.Frame(0.5f);
        Assert.Equal("1:19", game.Timer.GetComponentInChildren<Text>().text);
    }
}
