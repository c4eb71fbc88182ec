/*
 * Chases a target from behind. Each LateUpdate the camera's yaw eases toward the target's yaw, the
 * camera is placed at the starting offset rotated by that yaw, and then it is aimed at the target.
 */
using UnityEngine;

public class FollowCamera : MonoBehaviour
{

    public GameObject target;
    private Vector3 offset;
    public float damping = 1;

	void Start ()
    {
        // The offset is stored as target minus camera, which is why LateUpdate subtracts the
        // rotated offset.
        offset = target.transform.position - transform.position;
	}

    void LateUpdate()
    {
        float currentAngle = transform.eulerAngles.y;

        float desiredAngle = target.transform.eulerAngles.y;

        float angle = Mathf.LerpAngle(currentAngle, desiredAngle, Time.deltaTime*damping);

        Quaternion rotation = Quaternion.Euler(0, angle, 0);
        // The rotation is only around Y, so the height part of the offset stays fixed; e.g. an
        // angle of 90 turns an offset of (0,2,5) into (5,2,0).
        transform.position = target.transform.position - (rotation * offset);

        transform.LookAt(target.transform);

    }
   
}
