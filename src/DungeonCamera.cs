/*
 * Keeps the camera at a fixed world-space offset from a target, easing toward that spot every
 * LateUpdate and aiming at the target.
 */
using UnityEngine;

public class DungeonCamera : MonoBehaviour
{

    public GameObject target;
    private Vector3 offset;
    public float damping = 1;
    // Use this for initialization
    void Start()
    {
        // The offset is captured once from the scene layout, so the starting arrangement sets the
        // follow distance; target must be assigned before Start.
        offset = transform.position - target.transform.position;
    }

    void LateUpdate()
    {
        Vector3 newPosition = target.transform.position + offset;
        // The Lerp factor is deltaTime times damping, e.g. 0.02 s × 1 closes 2% of the gap per
        // frame; Lerp clamps it, so a factor of 1 or more snaps straight there.
        Vector3 smoothPosition = Vector3.Lerp(transform.position, newPosition, Time.deltaTime * damping);
        transform.position = smoothPosition;
        transform.LookAt(target.transform.position);
    }
}
