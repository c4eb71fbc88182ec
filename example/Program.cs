// The start: does the host's part on the engine stand-in (the build list, the scenes' objects, frames,
// physics events) and plays from the main menu through level 0, printing what a player would see.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Jaldevo;

static class Program
{
    static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene(Host.buildList[0]);
        Host.Frame(0.02f);
        MainMenuScript menu = Object.FindObjectOfType<MainMenuScript>();
        Say("Main menu shown: " + menu.gameObject.activeSelf);

        menu.PlayButtonClick();
        LevelSelcectionScript levels = Object.FindObjectOfType<LevelSelcectionScript>();
        Say("Play: main menu shown " + menu.gameObject.activeSelf + ", level select shown " + levels.gameObject.activeSelf);
        Say("Unlocked: " + Unlocked(levels));

        levels.LevelButton(0);
        Say("Level 0 button: scene " + SceneManager.GetActiveScene().name + " loaded");
        Host.Frame(0.02f);
        GameManager.instance.OKbuttonClick();
        Text timer = GameManager.instance.Timer.GetComponentInChildren<Text>();
        for (int i = 0; i < 3; i++)
        {
            Frames(1);
            Say("Timer: " + timer.text);
        }

        GameObject truck = GameObject.FindGameObjectWithTag("Player");
        GameObject wall = new GameObject("Wall") { tag = "Collideable" };
        truck.SendMessage("OnCollisionEnter", new Collision(wall, new Vector3(0, 0, 4)));
        Say("Bumped a wall: collisions " + truck.GetComponent<CollisionDetector>().collisionText.text);
        Frames(1);
        Say("Timer: " + timer.text);

        Object.FindObjectOfType<FinishPoint>().gameObject.SendMessage("OnTriggerEnter", truck.GetComponent<BoxCollider>());
        Say("Truck at the finish: level complete dialog shown " + GameManager.instance.levelCompleteDialog.activeSelf);

        GameManager.instance.Menu();
        Object.FindObjectOfType<MainMenuScript>().PlayButtonClick();
        Say("Menu, then Play: unlocked " + Unlocked(Object.FindObjectOfType<LevelSelcectionScript>()));
    }

    static void Frames(float seconds)
    {
        for (int i = 0; i < seconds * 10; i++) Host.Frame(0.1f);
    }

    static string Unlocked(LevelSelcectionScript levels)
    {
        return string.Join(", ", levels.levelButton.Where(b => !b.transform.FindChild("lock").gameObject.activeSelf).Select(b => b.name));
    }

    static void Say(string line)
    {
        System.Console.WriteLine("> " + line);
    }
}
