/*
 * Component that supplies Unity's Start and Update hooks.
 */
using UnityEngine;

public class MouseAimCamera : MonoBehaviour
{
	void Start ()
	{
	}

	void Update ()
	{
	}
}
