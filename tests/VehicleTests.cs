/*
 * Exercises the vehicles and goals. A character gets in and out of the truck and the lifter with
 * the control sets switched to match, the truck parks over four corner triggers with a timed
 * slider, and animals are led one at a time into a cage. It also raises and lowers a forklift's
 * lifter and checks the finish point's rule for each level. Each test loads a level, builds the
 * objects the scripts use (often as named children), steps frames and reads the outcome from
 * components, PlayerPrefs and static counters.
 */
using System.Reflection;
using Jaldevo;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

public class VehicleTests : GameTest
{
    [Fact]
    public void EnteringAndLeavingTheTruckAndTheLifterHandsControlOver()
    {
        GameManager game = Level(0);
        GameObject truck = GameObject.FindGameObjectWithTag("Player");
        // The truck gets five parts plus the PlayerPos and Entrance children. PlayerPos is where
        // the character is expected to be parented while driving.
        for (int i = 1; i < 6; i++) Make("Part" + i, truck);
        Make("PlayerPos", truck);
        Make("Entrance", truck);
        truck.AddComponent<ExitTruck>();
        GameObject lifter = Make("Lifter", null, "Lifter");
        lifter.AddComponent<BoxCollider>();
        lifter.AddComponent<RCCCarControllerV2>();
        // The lifter starts kinematic, and getting in must make it dynamic.
        lifter.AddComponent<Rigidbody>().isKinematic = true;
        lifter.AddComponent<ExitTruck>();
        Make("PlayerPos", lifter);
        Make("Entrance", lifter);
        // The lifter's fake driver stays hidden until someone drives the lifter.
        GameObject fakeCharacter = Make("Driver", Make("FakeCharacter", lifter));
        fakeCharacter.SetActive(false);

        GameObject player = Make("Character");
        // The character's Model is child 0 and PersonCam is child 1. After leaving the truck,
        // child 1 must be active again.
        Make("Mesh", Make("Model", player)).AddComponent<SkinnedMeshRenderer>();
        Make("PersonCam", player).AddComponent<AudioListener>();
        TriggerController character = player.AddComponent<TriggerController>();

        GameObject objects = Make("ObjectsManager");
        // The manager's object stays off while its fields are filled, so its start-up sees them
        // set once it is switched on.
        objects.SetActive(false);
        ObjectsManager manager = objects.AddComponent<ObjectsManager>();
        GameObject controls = Make("PlayerControls");
        manager.playerObjects = new[] { controls };
        manager.rccCamera = Make("RCCCamera").AddComponent<Camera>();
        AudioListener carListener = manager.rccCamera.gameObject.AddComponent<AudioListener>();
        manager.rccCanvas = Make("RCCCanvas").AddComponent<Canvas>();
        manager.lifterControls = Make("LifterControls");
        manager.lifterControls.SetActive(false);
        manager.joyStick = Object.FindObjectOfType<EasyJoystick>();
        objects.SetActive(true);
        Host.Frame(0.02f);

        // Checks the three control sets at once: the on-foot controls, the vehicle camera with its
        // listener and canvas, and the lifter controls.
        System.Action<bool, bool, bool> assertOn = (playerOn, vehicleOn, lifterOn) =>
        {
            Assert.Equal(playerOn, controls.activeSelf);
            Assert.Equal(vehicleOn, manager.rccCamera.enabled);
            Assert.Equal(vehicleOn, carListener.enabled);
            Assert.Equal(vehicleOn, manager.rccCanvas.enabled);
            Assert.Equal(lifterOn, manager.lifterControls.activeSelf);
        };
        assertOn(true, false, false);

        // A stay in the truck's trigger only shows the enter prompt. After ToggleEnter, the next
        // stay puts the character in the truck, gives it control, hides the prompt and turns the
        // joystick off.
        player.SendMessage("OnTriggerStay", truck.GetComponent<BoxCollider>());
        Assert.True(UIManager.instance.getEnterText().activeSelf);
        character.ToggleEnter();
        player.SendMessage("OnTriggerStay", truck.GetComponent<BoxCollider>());
        Assert.Equal(truck.transform.FindChild("PlayerPos"), player.transform.parent);
        Assert.True(truck.GetComponent<RCCCarControllerV2>().canControl);
        Assert.False(UIManager.instance.getEnterText().activeSelf);
        Assert.False(manager.joyStick.enabled);
        assertOn(false, true, false);

        // Leaving clears the parent and control and restores the on-foot set.
        truck.GetComponent<ExitTruck>().ExitVehicle();
        Assert.Null(player.transform.parent);
        Assert.False(truck.GetComponent<RCCCarControllerV2>().canControl);
        Assert.True(player.transform.GetChild(1).gameObject.activeSelf);
        assertOn(true, false, false);

        // Entering the lifter needs another ToggleEnter and a stay. It also turns on the lifter
        // controls and shows the fake driver.
        character.ToggleEnter();
        player.SendMessage("OnTriggerStay", lifter.GetComponent<BoxCollider>());
        Assert.Equal(lifter.transform.FindChild("PlayerPos"), player.transform.parent);
        Assert.False(lifter.GetComponent<Rigidbody>().isKinematic);
        Assert.True(fakeCharacter.activeSelf);
        assertOn(false, true, true);

        lifter.GetComponent<ExitTruck>().ExitLifter();
        Assert.Null(player.transform.parent);
        Assert.False(fakeCharacter.activeSelf);
        assertOn(true, false, false);

        game.gameCam.SetActive(false);
        // EnterVehicle points the map at the truck and shows the game camera.
        game.EnterVehicle();
        Assert.Equal(truck, game.map.m_Target);
        Assert.True(game.gameCam.activeSelf);
    }

    /// <summary>
    /// These fields are shared by Parking and the two parking tests. xUnit builds a new test class
    /// instance for each test, so they start empty every time.
    /// </summary>
    GameManager game;
    ParkingTrigger[] triggers;
    GameObject slider, mesh;
    Collider body;

    // Level 0 with a parking of four triggers, its slider and the truck's body collider.
    void Parking()
    {
        game = Level(0);
        GameObject parking = Make("Parking");
        mesh = Make("ParkingMesh", parking);
        mesh.AddComponent<Renderer>();
        parking.AddComponent<CheckParking>().parkingMesh = new[] { mesh };
        slider = Make("ParkingSlider");
        slider.AddComponent<Slider>();
        ParkingSlider counter = slider.AddComponent<ParkingSlider>();
        counter.textIndicator = Make("Percent", slider).AddComponent<Text>().transform;
        // The private speed is set to 40 by reflection, so the slider fills at 40 per second: 40%
        // after 1 s and 100 after 2.5 s.
        typeof(ParkingSlider).GetField("speed", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(counter, 40f);
        // The slider starts hidden, and all four corners being occupied shows it.
        slider.SetActive(false);
        triggers = new ParkingTrigger[4];
        for (int i = 0; i < 4; i++)
        {
            triggers[i] = Make("Corner" + i, parking).AddComponent<ParkingTrigger>();
            triggers[i].ParkingSlider = slider;
        }
        // The truck's body is a TruckBody-tagged collider on a child of the Player object.
        body = Make("Body", GameObject.FindGameObjectWithTag("Player"), "TruckBody").AddComponent<BoxCollider>();
        Host.Frame(0.02f);
    }

    [Fact]
    public void ParkingTheTruckForTwoAndAHalfSecondsCompletesTheLevel()
    {
        Parking();
        // All four corners hold the truck, so the slider shows and the mesh turns green.
        foreach (ParkingTrigger trigger in triggers) trigger.gameObject.SendMessage("OnTriggerEnter", body);
        Assert.True(slider.activeSelf);
        Assert.Equal(Color.green, mesh.GetComponent<Renderer>().material.GetColor("_Color"));
        // At 2.4 s the slider is at 96 and the level camera is still off. By 2.6 s it has passed
        // 100, the level completes and the text reads Done!.
        Frames(2.4f);
        Assert.False(game.levelCam.GetComponent<Camera>().enabled);
        Frames(0.2f);
        Assert.True(game.levelCam.GetComponent<Camera>().enabled);
        Assert.True(triggers[3].getIsTruckParked());
        Assert.False(triggers[3].getIsCageLanded());
        Assert.Equal("Done!", slider.GetComponent<ParkingSlider>().textIndicator.GetComponent<Text>().text);
        Assert.True(slider.GetComponent<Slider>().value >= 100);
    }

    [Fact]
    public void LeavingBeforeTheTimerEndsStopsItAndTurnsBlue()
    {
        Parking();
        // One corner is taken by a cageparkingBase collider rather than the body, yet the count
        // still reaches 40% after a second.
        triggers[0].gameObject.SendMessage("OnTriggerEnter", Make("Cage", null, "cageparkingBase").AddComponent<BoxCollider>());
        for (int i = 1; i < 4; i++) triggers[i].gameObject.SendMessage("OnTriggerEnter", body);
        Frames(1);
        Assert.Equal("40%", slider.GetComponent<ParkingSlider>().textIndicator.GetComponent<Text>().text);
        // The truck leaving one corner must stop the count for good. Three more seconds, past the
        // 2.5 s it would need, leave the slider hidden, the mesh blue and the level open.
        triggers[2].gameObject.SendMessage("OnTriggerExit", body);
        Frames(3);
        Assert.False(slider.activeSelf);
        Assert.Equal(Color.blue, mesh.GetComponent<Renderer>().material.GetColor("_Color"));
        Assert.False(game.levelCam.GetComponent<Camera>().enabled);
        Assert.False(triggers[3].getIsTruckParked());
    }

    static GameObject Animal(string name)
    {
        // The animal is tagged Animal and free to move. Its Arrow holds a Pointer, and its
        // FollowCam child is what the cage later sets as the camera target.
        GameObject animal = Make(name, null, "Animal");
        animal.AddComponent<Animator>().SetBool("canMove", true);
        animal.AddComponent<CharacterController>();
        animal.AddComponent<GUIFirstDirect>();
        Make("Pointer", Make("Arrow", animal));
        Make("FollowCam", animal);
        return animal;
    }

    [Fact]
    public void AnimalsEnteringTheCageAreParkedOneByOneThenTheLevelCompletes()
    {
        GameManager game = Level(1);
        Make("Counter").AddComponent<CageTriggerCounter>();
        GameObject cow = Animal("Cow"), goat = Animal("Goat");
        // Only the first animal starts controllable, and the goat's controller is expected to come
        // on when its turn comes.
        goat.GetComponent<CharacterController>().enabled = false;
        GameObject parking = Make("AnimalParking");
        GameObject mesh = Make("ParkingMesh", parking);
        mesh.AddComponent<Renderer>();
        AnimalTrigger cage = Make("Cage").AddComponent<AnimalTrigger>();
        cage.animals = new[] { cow, goat };
        cage.nextParking = Make("NextParking");
        cage.nextParking.SetActive(false);
        cage.joyStick = Object.FindObjectOfType<EasyJoystick>();
        cage.smoothFollow = Make("FollowCamera").AddComponent<SmoothFollow>();
        cage.smoothFollow.gameObject.AddComponent<Camera>();
        cage.parkingMesh = new[] { mesh };
        AnimalParking animalParking = parking.AddComponent<AnimalParking>();
        animalParking.parkingMesh = new[] { mesh };
        CageParkingArrow arrow = Make("CageArrow").AddComponent<CageParkingArrow>();
        arrow.parking = parking.transform;
        // The parking sits at x = 10 while the arrow is at the origin, so after the frame the
        // arrow's forward must be +x.
        parking.transform.position = new Vector3(10, 0, 0);
        Host.Frame(0.02f);
        // Starting the cage sets the follow camera to a distance of 25 and a height of 5.
        Assert.Equal(25, cage.smoothFollow.distance);
        Assert.Equal(5, cage.smoothFollow.height);
        Assert.Equal(1, (arrow.transform.rotation * Vector3.forward).x, 3);

        // A Player-tagged collider in the animal parking turns its mesh green.
        parking.SendMessage("OnTriggerEnter", Make("Truck", null, "Player").AddComponent<BoxCollider>());
        Assert.Equal(Color.green, mesh.GetComponent<Renderer>().material.GetColor("_Color"));

        // The cow in the cage stops and loses its controller, pointer and joystick. 3.1 s later
        // the counter moves to 1 and control, joystick and camera pass to the goat, with the next
        // parking shown and the level still open.
        cage.gameObject.SendMessage("OnTriggerEnter", cow.GetComponent<CharacterController>());
        Assert.False(cow.GetComponent<Animator>().GetBool("canMove"));
        Assert.False(cow.GetComponent<CharacterController>().enabled);
        Assert.False(cow.transform.FindChild("Arrow").GetChild(0).gameObject.activeSelf);
        Assert.False(cage.joyStick.enabled);
        Frames(3.1f);
        Assert.Equal(1, CageTriggerCounter.animalIndex);
        Assert.True(goat.GetComponent<CharacterController>().enabled);
        Assert.True(cage.nextParking.activeSelf);
        Assert.True(cage.joyStick.enabled);
        Assert.Equal(goat.transform, cage.joyStick.XAxisTransform);
        Assert.Equal(goat.transform.FindChild("FollowCam"), cage.smoothFollow.target);
        Assert.False(game.levelCam.GetComponent<Camera>().enabled);

        // The last animal ends the level within 2.1 s: the follow camera goes off, the level
        // camera comes on, and the counter stays at 1.
        cage.gameObject.SendMessage("OnTriggerEnter", goat.GetComponent<CharacterController>());
        Frames(2.1f);
        Assert.False(cage.smoothFollow.GetComponent<Camera>().enabled);
        Assert.True(game.levelCam.GetComponent<Camera>().enabled);
        Assert.Equal(1, CageTriggerCounter.animalIndex);
    }

    static Transform Forklift(out ForkLiftController forklift)
    {
        Level(0);
        forklift = Make("Forklift").AddComponent<ForkLiftController>();
        // The lifter's height is kept between 0 and 2.
        forklift.minLiftValue = 0;
        forklift.maxLiftValue = 2;
        Transform lifter = Make("Lifter", forklift.gameObject).transform;
        Host.Frame(0.02f);
        return lifter;
    }

    [Fact]
    public void ForkliftKeysAndButtonsMoveTheLifter()
    {
        ForkLiftController forklift;
        Transform lifter = Forklift(out forklift);
        // Keys and buttons move the lifter at 0.5 per second: L for 2 s gives 1, and K for 1 s
        // gives 0.5.
        Host.Press(KeyCode.L);
        Frames(2);
        Host.Release(KeyCode.L);
        Assert.Equal(1, lifter.localPosition.y, 3);
        Host.Press(KeyCode.K);
        Frames(1);
        Host.Release(KeyCode.K);
        Assert.Equal(0.5f, lifter.localPosition.y, 3);
        // Up for 1 s gives 1.0 and down for 0.4 s gives 0.8. A further second with nothing held
        // keeps 0.8.
        forklift.UpPressed();
        Frames(1);
        forklift.UpReleased();
        forklift.DownPressed();
        Frames(0.4f);
        forklift.DownReleased();
        Frames(1);
        Assert.Equal(0.8f, lifter.localPosition.y, 3);
    }

    [Fact]
    public void ForkliftStaysWithinItsRange()
    {
        ForkLiftController forklift;
        Transform lifter = Forklift(out forklift);
        forklift.UpPressed();
        // Six seconds up would reach 3 but stops at the maximum of 2.
        Frames(6);
        Assert.Equal(2, lifter.localPosition.y, 3);
        // With up and down both held the lifter stays at 2. Once up is released, six seconds down
        // would reach -1 but stops at 0.
        forklift.DownPressed();
        Frames(6);
        Assert.Equal(2, lifter.localPosition.y, 3);
        forklift.UpReleased();
        Frames(6);
        Assert.Equal(0, lifter.localPosition.y, 3);
    }

    [Fact]
    public void FinishPointCompletesLevelZeroWhenTheTruckArrives()
    {
        PlayerPrefs.SetInt("UnlockedLevel", 1);
        GameManager game = Level(0);
        GameObject finish = Object.FindObjectOfType<FinishPoint>().gameObject;
        // On level 0 a cage-tagged object at the finish does nothing. The Player's collider
        // completes the level and raises UnlockedLevel to 2.
        finish.SendMessage("OnTriggerEnter", Make("Crate", null, "cage").AddComponent<BoxCollider>());
        Assert.False(game.levelCompleteDialog.activeSelf);
        finish.SendMessage("OnTriggerEnter", GameObject.FindGameObjectWithTag("Player").GetComponent<BoxCollider>());
        Assert.True(game.levelCompleteDialog.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevel"));
    }

    [Fact]
    public void FinishPointCompletesOnlyTheLevelsWithThatRule()
    {
        GameManager game = Level(2);
        GameObject truck = GameObject.FindGameObjectWithTag("Player");
        // Level 2 completes on the truck and level 4 does not. Level 1 needs two separate
        // cage-tagged objects; one alone is not enough.
        Object.FindObjectOfType<FinishPoint>().gameObject.SendMessage("OnTriggerEnter", truck.GetComponent<BoxCollider>());
        Assert.True(game.levelCompleteDialog.activeSelf);
        game = Level(4);
        truck = GameObject.FindGameObjectWithTag("Player");
        Object.FindObjectOfType<FinishPoint>().gameObject.SendMessage("OnTriggerEnter", truck.GetComponent<BoxCollider>());
        Assert.False(game.levelCompleteDialog.activeSelf);
        game = Level(1);
        GameObject finish = Object.FindObjectOfType<FinishPoint>().gameObject;
        finish.SendMessage("OnTriggerEnter", Make("Cage1", null, "cage").AddComponent<BoxCollider>());
        Assert.False(game.levelCompleteDialog.activeSelf);
        finish.SendMessage("OnTriggerEnter", Make("Cage2", null, "cage").AddComponent<BoxCollider>());
        Assert.True(game.levelCompleteDialog.activeSelf);
    }
}
