/*
 * Every frame, turns this object to face the main camera, using world down as its up direction.
 */
using UnityEngine;

public class BillBoard : MonoBehaviour
{
    void Update()
    {
        transform.LookAt(Camera.main.transform.position, -Vector3.up);
    }
}
