/*
 * Checks the ways a level can be lost. Each fail trigger shows the level-failed dialog, the
 * truck's collision counter fails at the level's limit, and a hard crash kills the carried
 * animals, moves the camera and fails after a delay. Every test loads level 0 through the shared
 * GameTest set-up, builds the objects it needs and raises the engine messages by hand with
 * SendMessage. It then steps frames so that timed behaviour can run.
 */
using System;
using Jaldevo;
using UnityEngine;
using Xunit;

public class FailTests : GameTest
{
    /// <summary>
    /// Gives the object the same string as name and tag and adds a BoxCollider, so the caller can
    /// pass that collider to OnTriggerEnter or wrap the object in a Collision.
    /// </summary>
    static GameObject Tagged(string tag)
    {
        GameObject obj = Make(tag, null, tag);
        obj.AddComponent<BoxCollider>();
        return obj;
    }

    static void AssertFails(GameManager game, Action raise)
    {
        // The dialog is hidden before each raise so that raise is judged on its own. Without this,
        // the dialog from an earlier fail would stay shown and the check after the next raise
        // would pass regardless.
        game.levelFialedDialog.SetActive(false);
        raise();
        Assert.True(game.levelFialedDialog.activeSelf);
    }

    [Fact]
    public void EachFailConditionShowsTheFailedDialog()
    {
        GameManager game = Level(0);
        // Each line pairs a fail component with the one tag it is sent: a Lifter in a DeadZone, a
        // deadzone reaching a controllable animal, a cage hitting terrain, and a CageBody hitting
        // the ground.
        AssertFails(game, () => Make("Zone").AddComponent<DeadZone>().gameObject.SendMessage("OnTriggerEnter", Tagged("Lifter").GetComponent<BoxCollider>()));
        AssertFails(game, () => Make("Animal").AddComponent<ControllableAnimalTrigger>().gameObject.SendMessage("OnTriggerEnter", Tagged("deadzone").GetComponent<BoxCollider>()));
        AssertFails(game, () => Make("Cage").AddComponent<FallFromTruck>().gameObject.SendMessage("OnCollisionEnter", new Collision(Tagged("terrain"))));
        AssertFails(game, () => Make("Ground").AddComponent<CageFallChecker>().gameObject.SendMessage("OnCollisionEnter", new Collision(Tagged("CageBody"))));
        // After failing, the test expects the game paused with time scale 0 and silenced with
        // volume 0.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);

        GameObject truck = GameObject.FindGameObjectWithTag("Player");
        CollisionDetector detector = truck.GetComponent<CollisionDetector>();
        // Level 0 allows four collisions and none has counted yet, but hitting a CollideableAnimal
        // must still fail at once.
        Assert.Equal("0 / 4", detector.collisionText.text);
        AssertFails(game, () => truck.SendMessage("OnCollisionEnter", new Collision(Tagged("CollideableAnimal"))));
    }

    [Fact]
    public void CollisionsFailAtTheLevelsLimitAndIgnoreOtherTags()
    {
        GameManager game = Level(0);
        GameObject truck = GameObject.FindGameObjectWithTag("Player");
        GameObject wall = Tagged("Collideable");
        // Player and terrain hits come first and must not count. After three wall hits the text
        // reads 3 / 4 rather than 5 / 4, and only the fourth wall hit reaches the limit.
        truck.SendMessage("OnCollisionEnter", new Collision(Tagged("Player")));
        truck.SendMessage("OnCollisionEnter", new Collision(Tagged("terrain")));
        for (int i = 0; i < 3; i++) truck.SendMessage("OnCollisionEnter", new Collision(wall));
        Assert.Equal("3 / 4", truck.GetComponent<CollisionDetector>().collisionText.text);
        Assert.False(game.levelFialedDialog.activeSelf);
        truck.SendMessage("OnCollisionEnter", new Collision(wall));
        Assert.Equal("4 / 4", truck.GetComponent<CollisionDetector>().collisionText.text);
        Assert.True(game.levelFialedDialog.activeSelf);
    }

    [Fact]
    public void HardCrashKillsTheAnimalsTurnsTheCameraAndFailsAfterThreeSeconds()
    {
        GameManager game = Level(0);
        GameObject truck = GameObject.FindGameObjectWithTag("Player");
        // The truck moves at 12 on z, and the frame lets Impact start with its animals and camera
        // already set.
        truck.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 12);
        GameObject animal = Make("Cow");
        animal.AddComponent<Animator>();
        animal.AddComponent<Rigidbody>().isKinematic = true;
        GameObject camera = Make("RCCCam");
        camera.transform.position = new Vector3(0, 3, -8);
        Impact impact = truck.AddComponent<Impact>();
        impact.animals = new[] { animal };
        impact.RCCCam = camera;
        Host.Frame(0.02f);

        // A collision vector of 18 on z leaves the animal alive and 19 kills it, so the hard-crash
        // threshold lies between them.
        truck.SendMessage("OnCollisionEnter", new Collision(Tagged("Collideable"), new Vector3(0, 0, 18)));
        Assert.False(animal.GetComponent<Animator>().GetBool("Die"));
        truck.SendMessage("OnCollisionEnter", new Collision(Tagged("Collideable"), new Vector3(0, 0, 19)));
        Assert.True(animal.GetComponent<Animator>().GetBool("Die"));
        Frames(1);
        // One second after the crash the animal is no longer kinematic and carries the truck's 12
        // on z. The camera has also left z = -8, checked to one decimal.
        Assert.False(animal.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(12, animal.GetComponent<Rigidbody>().velocity.z);
        Assert.NotEqual(-8, camera.transform.position.z, 1);
        // Timing: 1 s plus 19 frames of 0.1 s is 2.9 s after the crash, with still no dialog. Two
        // more frames make 3.1 s, and then it shows.
        Frames(1.9f);
        Assert.False(game.levelFialedDialog.activeSelf);
        Frames(0.2f);
        Assert.True(game.levelFialedDialog.activeSelf);
    }
}
