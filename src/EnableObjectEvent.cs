/*
 * Hides the listed objects at Start. EnableObject later shows them along with the fade image and
 * tips, hides the scene object named "Skip", stops this Animator and deactivates this object.
 */
using UnityEngine;

public class EnableObjectEvent : MonoBehaviour
{
    public GameObject[] objToEnable;

    private void Start()
    {
        EnableObjects(false);
    }


    public void EnableObject()
    {
        UIManager.instance.GetFadeImage().gameObject.SetActive(true);
        EnableObjects(true);
        GameObject.Find("Skip").SetActive(false);
        this.GetComponent<Animator>().enabled = false;
        UIManager.instance.Tips.SetActive(true);
        gameObject.SetActive(false);
    }

    private void EnableObjects(bool enable)
    {
        foreach(GameObject obj in objToEnable)
        {
            obj.SetActive(enable);
        }
    }
}
