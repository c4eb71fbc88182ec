/*
 * Takes the seated player back out of a vehicle. The player object parented under the vehicle is
 * detached and shown again, the vehicle's control is turned off, and ObjectsManager switches the
 * car or lifter set off and the player set on. A fade image is enabled to cover the switch.
 * ExitVehicle finds the seat by child index, and ExitLifter finds it by the child named PlayerPos.
 */
using UnityEngine;
using RCC.Tutorials;

public class ExitTruck : MonoBehaviour
{
    public void ExitVehicle()
    {
        // Child 6 is the seat slot, and nothing happens unless exactly one object sits there.
        if (this.gameObject.transform.GetChild(6).childCount == 1)
        {
            Transform playerTransform = this.gameObject.transform.GetChild(6).GetChild(0);
            UIManager.instance.GetFadeImage().gameObject.SetActive(true);

            playerTransform.SetParent(null);
            // Re-enables the mesh renderer on the player's first grandchild and activates its
            // second child; both depend on the player prefab's child order.
            playerTransform.gameObject.transform.GetChild(0).GetChild(0).GetComponent<SkinnedMeshRenderer>().enabled = true;
            playerTransform.gameObject.transform.GetChild(1).gameObject.SetActive(true);

            GetComponent<RCCCarControllerV2>().canControl = false;

            ObjectsManager.instance.EnableObjects("car", false);

            ObjectsManager.instance.EnableObjects("player", true);
        }

    }

    public void ExitLifter()
    {
        // Throws if the lifter has no direct child named PlayerPos, because FindChild returns
        // null.
        Transform PlayerPos = this.gameObject.transform.FindChild("PlayerPos");
        if (PlayerPos.childCount == 1)
        {
            Transform playerTransform = PlayerPos.GetChild(0);
            UIManager.instance.GetFadeImage().gameObject.SetActive(true);

            playerTransform.SetParent(null);
            playerTransform.gameObject.transform.GetChild(0).GetChild(0).GetComponent<SkinnedMeshRenderer>().enabled = true;
            playerTransform.gameObject.transform.GetChild(1).gameObject.SetActive(true);

            GetComponent<RCCCarControllerV2>().canControl = false;

            // Deactivates the first child of FakeCharacter before the lifter set is disabled.
            transform.FindChild("FakeCharacter").GetChild(0).gameObject.SetActive(false);
            ObjectsManager.instance.EnableObjects("lifter", false);

            ObjectsManager.instance.EnableObjects("player", true);

        }
    }
}
