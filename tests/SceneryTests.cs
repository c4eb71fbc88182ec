/*
 * Checks scenery and camera scripts in level 0. The intro camera hands control to the player
 * behind a fading image, cutscene events enable objects, and the jungle gate and ship start their
 * animations when the truck arrives. It also checks that cameras follow or face their targets,
 * that a sprite's texture scrolls, and that pressing R reloads the level. Objects are built in the
 * test and stepped with Host frames, so timing is checked in 0.1 s steps.
 */
using Jaldevo;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SceneryTests : GameTest
{
    [Fact]
    public void IntroHandsOverToThePlayerAndTheFadeHidesItself()
    {
        Level(0);
        GameObject truck = GameObject.FindGameObjectWithTag("Player");
        // Control is switched on first to show that adding PlayerCamera takes it away at once,
        // before any frame.
        truck.GetComponent<RCCCarControllerV2>().canControl = true;
        GameObject skip = Make("Skip");
        GameObject intro = Make("IntroCam");
        intro.AddComponent<Animator>();
        Make("Camera", intro).AddComponent<Camera>();
        PlayerCamera playerCamera = intro.AddComponent<PlayerCamera>();
        Assert.False(truck.GetComponent<RCCCarControllerV2>().canControl);
        playerCamera.pause = Make("PauseButton");
        playerCamera.pause.SetActive(false);
        Host.Frame(0.02f);

        // Handing over hides the skip button and the intro and stops the intro's animator. It
        // shows pause, objective, tips and a fully opaque fade, and keeps the joystick off.
        playerCamera.EnablePlayerControls();
        GameObject fade = UIManager.instance.GetFadeImage().gameObject;
        Assert.False(skip.activeSelf);
        Assert.False(intro.activeSelf);
        Assert.False(intro.GetComponent<Animator>().enabled);
        Assert.True(playerCamera.pause.activeSelf);
        Assert.True(UIManager.instance.getTruckObjective().activeSelf);
        Assert.True(UIManager.instance.Tips.activeSelf);
        Assert.True(fade.activeSelf);
        Assert.Equal(1, fade.GetComponent<Image>().alpha);
        Assert.False(Object.FindObjectOfType<EasyJoystick>().enabled);
        // The fade is clear after 1.1 s, and its object is switched off by 2.6 s.
        Frames(1.1f);
        Assert.Equal(0, fade.GetComponent<Image>().alpha);
        Frames(1.5f);
        Assert.False(fade.activeSelf);

        // Skip and tips are reset so the cutscene event's effect on them can be seen.
        skip.SetActive(true);
        UIManager.instance.Tips.SetActive(false);
        GameObject hidden = Make("Gate");
        GameObject cutscene = Make("Cutscene");
        cutscene.AddComponent<Animator>();
        cutscene.AddComponent<EnableObjectEvent>().objToEnable = new[] { hidden };
        Host.Frame(0.02f);
        Assert.False(hidden.activeSelf);
        // The EnableObject event enables the listed gate, hides skip and the cutscene, and brings
        // back tips and the fade.
        cutscene.SendMessage("EnableObject");
        Assert.True(hidden.activeSelf);
        Assert.False(skip.activeSelf);
        Assert.False(cutscene.activeSelf);
        Assert.True(UIManager.instance.Tips.activeSelf);
        Assert.True(fade.activeSelf);

        GameObject gate = Make("JungleGate");
        gate.AddComponent<Animator>().enabled = false;
        gate.AddComponent<BoxCollider>();
        gate.AddComponent<OpenJungleGate>();
        GameObject ship = Make("Ship");
        ship.AddComponent<Animator>().enabled = false;
        ship.AddComponent<TriggerShipAnimation>();
        // The gate reacts to a TruckBody-tagged collider on a child of the truck, and the ship
        // reacts to the truck's own collider. The gate's collider is switched off once it opens.
        gate.SendMessage("OnTriggerEnter", Make("Body", truck, "TruckBody").AddComponent<BoxCollider>());
        ship.SendMessage("OnTriggerEnter", truck.GetComponent<BoxCollider>());
        Assert.True(gate.GetComponent<Animator>().enabled);
        Assert.False(gate.GetComponent<BoxCollider>().enabled);
        Assert.True(ship.GetComponent<Animator>().enabled);
    }

    static void AssertFaces(Transform transform, Vector3 point)
    {
        // The object's forward direction must match the unit direction to the point, with a
        // squared difference of 0 to three decimals.
        Assert.Equal(0, (transform.rotation * Vector3.forward - (point - transform.position).normalized).sqrMagnitude, 3);
    }

    [Fact]
    public void CamerasFollowAndFaceTheirTargetsAndTheSpriteScrolls()
    {
        Level(0);
        GameObject target = Make("Target");
        GameObject follow = Make("FollowCamera");
        follow.transform.position = new Vector3(0, 5, -10);
        follow.AddComponent<FollowCamera>().target = target;
        GameObject dungeon = Make("DungeonCamera");
        dungeon.transform.position = new Vector3(0, 5, -10);
        dungeon.AddComponent<DungeonCamera>().target = target;
        GameObject board = Make("Billboard");
        board.transform.position = new Vector3(0, 0, 5);
        board.AddComponent<BillBoard>();
        GameObject looker = Make("Looker");
        looker.transform.position = new Vector3(-5, 0, 0);
        looker.AddComponent<LookAt>().target = target.transform;
        GameObject sprite = Make("Sprite");
        sprite.AddComponent<Renderer>();
        sprite.AddComponent<SpriteScroller>();
        Host.Frame(0.02f);

        // The target moves 10 along z after the frame that started the scripts. The follow camera
        // keeps its offset: (0, 0, 10) + (0, 5, -10) = (0, 5, 0). The dungeon camera has moved
        // towards the target without arriving.
        target.transform.position = new Vector3(0, 0, 10);
        Frames(1);
        Assert.Equal(0, (follow.transform.position - new Vector3(0, 5, 0)).sqrMagnitude, 3);
        AssertFaces(follow.transform, target.transform.position);
        Assert.InRange(dungeon.transform.position.z, -9.99f, -0.01f);
        AssertFaces(dungeon.transform, target.transform.position);
        AssertFaces(board.transform, Camera.main.transform.position);
        AssertFaces(looker.transform, target.transform.position);
        // When the offset is read, the scroller has run 0.02 s plus ten 0.1 s frames, 1.02 s in
        // all.
        Assert.Equal(4.051f, sprite.GetComponent<Renderer>().material.GetTextureOffset("_MainTex").x, 3);
    }

    [Fact]
    public void RReloadsTheLevel()
    {
        GameManager game = Level(0);
        Make("Testing").AddComponent<Testing>();
        Host.Frame(0.02f);
        // R is held across one frame. The old GameManager is destroyed and a new one comes with
        // the reloaded Level0.
        Host.Press(KeyCode.R);
        Host.Frame(0.02f);
        Host.Release(KeyCode.R);
        Assert.True(game == null);
        Assert.True(GameManager.instance != null);
        Assert.Equal("Level0", SceneManager.GetActiveScene().name);
    }
}
