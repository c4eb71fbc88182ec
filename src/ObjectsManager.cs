/*
 * Switches the scene between on-foot play and driving. EnableObjects takes a mode string and turns
 * that mode's objects on or off: the player objects and joystick, or the car camera and canvas,
 * plus the lifter controls for the lifter. Other scripts reach it through the static instance.
 */
using UnityEngine;

public class ObjectsManager : MonoBehaviour
{
    public static ObjectsManager instance;
    public GameObject[] playerObjects;
    public Canvas rccCanvas;
    public Camera rccCamera;
    public GameObject lifterControls;
    public EasyJoystick joyStick;

    private void Awake() {
        // Awake runs before any Start, so the car camera, its AudioListener and the canvas begin
        // switched off.
        EnableObjects("car",false);
    }

    private void Start()
    {
        // instance is set in Start, so another script's Awake that reads it still gets null.
        if (instance == null) { instance = this; }
    }

    public GameObject[] getPlayerObjects() { return playerObjects; }

    public void EnableObjects(string type, bool setActive){
        // A type string that matches no case changes nothing.
        switch (type) {
            case "player":
                foreach (GameObject obj in playerObjects) {
                    obj.SetActive(setActive);
                }
                joyStick.enabled = setActive;
                break;
            case "car":
                EnableCameraAndCanvas(setActive, setActive);
                break;
            case "lifter":
                EnableCameraAndCanvas(setActive, setActive);
                lifterControls.SetActive(setActive);
                break;
        }
    }

    private void EnableCameraAndCanvas(bool enableCam,bool enableCanvas){
        rccCamera.enabled = enableCam;
        rccCamera.gameObject.GetComponent<AudioListener>().enabled = enableCam;
        rccCanvas.enabled = enableCanvas;
    }
}
