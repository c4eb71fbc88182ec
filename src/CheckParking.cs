/*
 * Tints every assigned parking mesh through the material's "_Color" property, and zeroes two
 * static counters, shared by all instances, when Start runs.
 */
using UnityEngine;

public class CheckParking : MonoBehaviour
{
    public static int parkingTriggerCount;
    public static int currenCages;
    public GameObject[] parkingMesh;

    private void Start()
    {
        currenCages = 0;
        parkingTriggerCount = 0;
    }

    public void ChangeColor(Color color)
    {

        foreach (GameObject mesh in parkingMesh)
        {
            mesh.GetComponent<Renderer>().material.SetColor("_Color", color);
        }
    }
}
