using UnityEngine;

public class LookAt : MonoBehaviour
{

    public Transform target;
    // Use this for initialization
    void Start()
    {

    }

    void Update()
    {
        // Turns to face the target every frame; target must be assigned.
        transform.LookAt(target);
    }
}
