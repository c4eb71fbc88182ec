/*
 * Moves play from one animal to the next in a level. When an object tagged "Animal" enters this
 * trigger, the current animal, chosen by the static CageTriggerCounter.animalIndex, is frozen and
 * the parking meshes turn green. After a delay, the level-complete routine runs if that was the
 * last animal by GameManager's count. Otherwise the index advances and the next animal in the
 * array is enabled and becomes the camera and joystick target. Start sets the follow-camera
 * distance from the first animal's name only.
 */
using System.Collections;
using UnityEngine;
using UnityStandardAssets.Utility;

public class AnimalTrigger : MonoBehaviour
{
    public GameObject[] animals;
    public GameObject nextParking;
    public EasyJoystick joyStick;
    public SmoothFollow smoothFollow;
    public GameObject[] parkingMesh;
    int levelanimals;
    int entrance;

    // Use this for initialization
    void Start()
    {
        // GameManager.Awake fills this count, and scene Awake calls finish before any Start runs.
        levelanimals = Jaldevo.GameManager.instance.getLevelAnimals();
        CheckAnimalCam(animals[CageTriggerCounter.animalIndex].name);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Animal")
        {
            // With time 2, the routine waits 2 seconds before deciding and then 1 more (time - 1)
            // before switching animals.
            StartCoroutine(Updateanimals(2));
        }
    }

    IEnumerator Updateanimals(float time)
    {

        joyStick.enabled = false;
        DisableAnimalAt(CageTriggerCounter.animalIndex);
        foreach (GameObject mesh in parkingMesh)
        {
            mesh.GetComponent<Renderer>().material.SetColor("_Color", Color.green);
        }
        yield return new WaitForSeconds(time);
        // Indices start at 0, so with levelanimals 3 the animal at index 2 is the last one.
        if (CageTriggerCounter.animalIndex == levelanimals - 1)
        {
            smoothFollow.GetComponent<Camera>().enabled = false;
            Jaldevo.GameManager.instance.StartCoroutine(Jaldevo.GameManager.instance.CRLevelComplete());
        }
        else
        {
            // The fade image is only switched on here.
            UIManager.instance.GetFadeImage().gameObject.SetActive(true);
            yield return new WaitForSeconds(time - 1);
            joyStick.enabled = true;
            CageTriggerCounter.animalIndex++;
            EnableAnimalAt(CageTriggerCounter.animalIndex);
            // The camera follows a child named "FollowCam" of the newly enabled animal.
            smoothFollow.target = animals[CageTriggerCounter.animalIndex].transform.FindChild("FollowCam");
            joyStick.XAxisTransform = animals[CageTriggerCounter.animalIndex].transform;
            joyStick.YAxisTransform = animals[CageTriggerCounter.animalIndex].transform;
        }

    }


    /// <summary>
    /// Hides the arrow's first child, stops the Animator's "canMove", and disables movement and the
    /// GUIFirstDirect component.
    /// </summary>
    private void DisableAnimalAt(int index)
    {
        Transform arrrow = animals[index].transform.FindChild("Arrow");
        arrrow.GetChild(0).gameObject.SetActive(false);
        animals[index].GetComponent<Animator>().SetBool("canMove", false);
        animals[index].GetComponent<CharacterController>().enabled = false;
        animals[index].GetComponent<GUIFirstDirect>().enabled = false;
    }

    private void EnableAnimalAt(int index)
    {
        if (index >= animals.Length)
            return;
        animals[index].GetComponent<CharacterController>().enabled = true;
        animals[index].GetComponent<GUIFirstDirect>().enabled = true;
        nextParking.SetActive(true);
        Transform arrrow = animals[index].transform.FindChild("Arrow");
        arrrow.GetChild(0).gameObject.SetActive(true);
    }

    private void SetFollowCam(float distance, float height)
    {
        smoothFollow.distance = distance;
        smoothFollow.height = height;
        Debug.Log("Smooth dis  " + smoothFollow.distance + "Smooth Height:  " + smoothFollow.height);
    }

    /// <summary>
    /// Names not listed leave the SmoothFollow distance and height unchanged. Goat and Sheep share
    /// 15 and 6.
    /// </summary>
    private void CheckAnimalCam(string name)
    {
        switch (name)
        {
            case "Dromader":
                SetFollowCam(23, 4);
                break;
            case "Cow":
                SetFollowCam(25, 5);
                break;
            case "Goat":
                SetFollowCam(15, 6);
                break;
            case "Sheep":
                SetFollowCam(15, 6);
                break;
        }
    }



}
