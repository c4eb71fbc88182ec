using UnityEngine;

public class CageTriggerCounter : MonoBehaviour
{

    /// <summary>
    /// Index of the animal under control, shared by the scripts. It is reset to 0 in Awake each
    /// time the scene loads.
    /// </summary>
    public static int animalIndex;


    // Use this for initialization
    void Awake()
    {
        animalIndex = 0;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
