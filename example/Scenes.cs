// The host's part that the engine's scene files do in Unity: the build list, and each scene's objects
// built with plain GameObjects and the game's scripts (no art). The start and the tests load these.
using UnityEngine;
using UnityEngine.UI;
using Jaldevo;

public static class Scenes
{
    public static void Register()
    {
        Host.buildList = new string[13];
        Host.buildList[0] = "MainMenu";
        Host.scenes["MainMenu"] = MainMenu;
        for (int i = 0; i < 12; i++)
        {
            Host.buildList[i + 1] = "Level" + i;
            Host.scenes["Level" + i] = Level;
        }
    }

    public static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject obj = new GameObject(name);
        if (parent != null) obj.transform.SetParent(parent.transform);
        obj.SetActive(active);
        return obj;
    }

    static void MainMenu()
    {
        GameObject canvas = Make("Canvas");
        canvas.AddComponent<Canvas>();
        GameObject menu = Make("MainMenu", canvas);
        GameObject levelPanel = Make("LevelSelection", canvas, false);
        GameObject shopPanel = Make("VehicleSelection", canvas, false);

        MainMenuScript menuScript = menu.AddComponent<MainMenuScript>();
        menuScript.exitDialog = Make("ExitDialog", menu, false);
        menuScript.levelSelectionPanel = levelPanel;

        LevelSelcectionScript levels = levelPanel.AddComponent<LevelSelcectionScript>();
        levels.levelButton = new GameObject[12];
        for (int i = 0; i < 12; i++)
        {
            levels.levelButton[i] = Make("Level" + i + "Button", levelPanel);
            Make("lock", levels.levelButton[i]);
        }
        levels.mainMenuPanel = menu;
        levels.loading = Make("Loading", null, false);
        levels.rightbtn = Make("RightButton", levelPanel);
        levels.leftBtn = Make("LeftButton", levelPanel, false);
        levels.btnAnim = levelPanel.AddComponent<Animator>();

        VehcileSelectionScript shop = shopPanel.AddComponent<VehcileSelectionScript>();
        shop.vehciles = new GameObject[3];
        shop.specBars = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            shop.vehciles[i] = Make("Vehicle" + (i + 1), shopPanel);
            shop.specBars[i] = Make("Specs" + (i + 1), shopPanel);
        }
        shop.vehiclePrices = new int[] { 0, 300, 900 };
        shop.loading = levels.loading;
        shop.mainMenuPanel = menu;
        shop.levelSelevtinoPanel = levelPanel;
        shop.unlockDialog = Make("UnlockDialog", shopPanel, false);
        shop.insufficientcashDialog = Make("InsufficientCashDialog", shopPanel, false);
        shop.buyButton = Make("BuyButton", shopPanel);
        shop.lockedImage = Make("Locked", shopPanel);
        shop.totalEarningText = Make("TotalEarning", shopPanel).AddComponent<Text>();
        shop.carPriceText = Make("CarPrice", shopPanel).AddComponent<Text>();
    }

    // Every level: the game manager with its timer, dialogs and cameras, the UI manager with its fade,
    // the joystick and the finish; the truck levels (odd build indices) also have the "Player" truck.
    static void Level()
    {
        GameManager game = Make("GameManager").AddComponent<GameManager>();
        game.gameCam = Make("GameCam");
        game.gameCam.tag = "MainCamera";
        game.gameCam.AddComponent<Camera>();
        game.Timer = Make("Timer");
        Make("TimeText", game.Timer).AddComponent<Text>();
        game.pasuePanel = Make("PausePanel", null, false);
        game.loading = Make("Loading", null, false);
        game.levelCompleteDialog = Make("LevelCompleteDialog", null, false);
        game.levelFialedDialog = Make("LevelFailedDialog", null, false);
        game.levelTimeUp = Make("TimeUpDialog", null, false);
        game.levelCam = Make("LevelCam");
        game.levelCam.AddComponent<Camera>().enabled = false;
        game.levelCam.AddComponent<Animator>().enabled = false;
        game.map = Make("MiniMap").AddComponent<bl_MiniMap>();

        Make("Joystick").AddComponent<EasyJoystick>();
        UIManager ui = Make("UIManager").AddComponent<UIManager>();
        GameObject fade = Make("FadeImage", null, false);
        fade.AddComponent<Image>();
        ui.fadeImage = fade.AddComponent<FadeImage>();
        ui.enterText = Make("EnterText", null, false);
        ui.objectiveTowardsTruck = Make("TruckObjective", null, false);
        ui.objectiveEndLevel = Make("EndObjective", null, false);
        ui.Tips = Make("Tips", null, false);

        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex % 2 == 1)
        {
            GameObject truck = Make("Truck");
            truck.tag = "Player";
            truck.AddComponent<RCCCarControllerV2>();
            truck.AddComponent<Rigidbody>();
            truck.AddComponent<BoxCollider>();
            truck.AddComponent<CollisionDetector>().collisionText = Make("CollisionText").AddComponent<Text>();
            Make("Arrow", truck);
        }
        GameObject finish = Make("FinishPoint");
        finish.AddComponent<BoxCollider>();
        finish.AddComponent<FinishPoint>();
    }
}
