/*
 * Drives the main menu scene: its exit dialog, outbound links and play button, and the vehicle
 * shop's browsing, buying and selecting against the saved earnings. It also covers the level
 * selection panel's locks, paging animation and loading. Quitting, opening a URL and the ad calls
 * are checked through the text they print to the console.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : GameTest
{
    static MainMenuScript MainMenu()
    {
        SceneManager.LoadScene("MainMenu");
        Host.Frame(0.02f);
        return Object.FindObjectOfType<MainMenuScript>();
    }

    static VehcileSelectionScript Shop(int earnings)
    {
        // Earnings are saved before the scene loads, so the shop has them when it appears.
        PlayerPrefs.SetInt("TotalEarning", earnings);
        MainMenu();
        // The shop panel is reached through its Canvas parent and switched on by hand.
        GameObject shop = GameObject.Find("Canvas").transform.FindChild("VehicleSelection").gameObject;
        shop.SetActive(true);
        return shop.GetComponent<VehcileSelectionScript>();
    }

    static bool Locked(LevelSelcectionScript levels, int level)
    {
        // A level counts as locked while its button's lock child is active.
        return levels.levelButton[level].transform.FindChild("lock").gameObject.activeSelf;
    }

    [Fact]
    public void MainMenuPlaysExitsAndLinks()
    {
        MainMenuScript menu = MainMenu();
        menu.Exit();
        Assert.True(menu.exitDialog.activeSelf);
        menu.ExitDialogNoButton();
        Assert.False(menu.exitDialog.activeSelf);
        // The key is held across one frame so the menu's per-frame check sees Escape, which must
        // reopen the exit dialog.
        Host.Press(KeyCode.Escape);
        Host.Frame(0.02f);
        Host.Release(KeyCode.Escape);
        Assert.True(menu.exitDialog.activeSelf);

        string printed = Printed(() => { menu.ExitDialogYesButton(); menu.LinkClick("https://example.org/page"); menu.MoreApps(); menu.Rateus(); });
        Assert.Contains("Quit", printed);
        Assert.Contains("OpenURL https://example.org/page", printed);
        Assert.Contains("AdsTest: more apps", printed);
        Assert.Contains("AdsTest: rate us", printed);

        menu.PlayButtonClick();
        Assert.False(menu.gameObject.activeSelf);
        Assert.True(menu.levelSelectionPanel.activeSelf);
    }

    [Fact]
    public void ShopBuysAnAffordableVehicleAndSelectsIt()
    {
        VehcileSelectionScript shop = Shop(500);
        Assert.Equal("$500", shop.totalEarningText.text);
        Assert.Equal("Owned", shop.carPriceText.text);

        // Vehicle 0 starts owned. Moving right shows only vehicle 1, priced at $300 and locked.
        shop.RightButtonClick();
        Assert.True(shop.vehciles[1].activeSelf);
        Assert.False(shop.vehciles[0].activeSelf);
        Assert.Equal("$300", shop.carPriceText.text);
        Assert.True(shop.lockedImage.activeSelf);

        shop.BuyButtonClick();
        Assert.True(shop.unlockDialog.activeSelf);
        // Confirming pays 500 - 300 = 200 and marks vehicle 1 as owned.
        shop.UnloackDialogYesButton();
        Assert.False(shop.unlockDialog.activeSelf);
        Assert.Equal("Owned", shop.carPriceText.text);
        Assert.Equal("$200", shop.totalEarningText.text);
        Assert.False(shop.lockedImage.activeSelf);

        // Selecting an owned vehicle goes on to level selection, and back returns to the main
        // menu.
        shop.SlectButtonClick();
        Assert.True(shop.levelSelevtinoPanel.activeSelf);
        Assert.False(shop.gameObject.activeSelf);
        shop.gameObject.SetActive(true);
        shop.backButtonClick();
        Assert.True(shop.mainMenuPanel.activeSelf);
        Assert.False(shop.gameObject.activeSelf);
    }

    [Fact]
    public void ShopWrapsAroundAndRefusesWhatIsNotPaidFor()
    {
        VehcileSelectionScript shop = Shop(500);
        // Left from index 0 wraps to 2, and right from 2 wraps back to 0. Vehicle 2 costs $900,
        // more than the $500 saved.
        shop.LeftButonClick();
        Assert.Equal(2, VehcileSelectionScript.vehcileindex);
        Assert.Equal("$900", shop.carPriceText.text);
        shop.BuyButtonClick();
        Assert.False(shop.unlockDialog.activeSelf);
        Assert.True(shop.insufficientcashDialog.activeSelf);

        shop.insufficientcashDialog.SetActive(false);
        // Selecting a vehicle that is not owned also shows the insufficient cash dialog and stays
        // in the shop.
        shop.SlectButtonClick();
        Assert.True(shop.insufficientcashDialog.activeSelf);
        Assert.False(shop.levelSelevtinoPanel.activeSelf);

        shop.RightButtonClick();
        Assert.Equal(0, VehcileSelectionScript.vehcileindex);
        Assert.Equal("Owned", shop.carPriceText.text);
    }

    [Fact]
    public void LevelSelectUnlocksTheFirstLevelAndLoadsOnlyUnlockedOnes()
    {
        MainMenuScript menu = MainMenu();
        menu.PlayButtonClick();
        LevelSelcectionScript levels = menu.levelSelectionPanel.GetComponent<LevelSelcectionScript>();
        // With no saved prefs, opening level selection saves 1 as UnlockedLevel, so only level 0's
        // lock is off.
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevel"));
        Assert.False(Locked(levels, 0));
        Assert.True(Locked(levels, 1));

        levels.RightBtnClick();
        Assert.True(levels.btnAnim.GetBool("rightclick"));
        // The left button is expected to be hidden 0.7 s after paging and back within 0.9 s.
        Frames(0.7f);
        Assert.False(levels.leftBtn.activeSelf);
        Frames(0.2f);
        Assert.True(levels.leftBtn.activeSelf);
        Assert.Contains("interstitial", Printed(levels.SHowAdmob));

        // A locked level's button loads nothing. An unlocked one loads its scene and records its
        // number.
        levels.LevelButton(1);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        levels.BackButtonClick();
        Assert.True(menu.gameObject.activeSelf);
        Assert.False(levels.gameObject.activeSelf);

        levels.LevelButton(0);
        Assert.Equal("Level0", SceneManager.GetActiveScene().name);
        Assert.Equal(0, LevelSelcectionScript.selectedLevelNumber);
    }
}
