/*
 * When this body hits something hard, every listed animal is set to die and, on the next physics
 * step, given this body's velocity; the camera then starts orbiting this object, and the
 * level-failed call follows three seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Jaldevo;

public class Impact : MonoBehaviour {
    private Vector3 impactVelocity;
    private bool doImpact;

    public GameObject[] animals;
    public GameObject RCCCam;
    private bool levelFailed;

    void Awake()
    {
        levelFailed = false;
    }


    void OnCollisionEnter(Collision col) {
        // A squared value of 350 means a relative speed above about 18.7 units per second.
        if (col.relativeVelocity.sqrMagnitude > 350f) {
            impactVelocity = GetComponent<Rigidbody>().velocity;

            foreach (GameObject animal in animals) {
                animal.GetComponent<Animator>().SetBool("Die", true);
            }
            doImpact = true;
        }
    }

	void FixedUpdate () {
	if (doImpact) {	
  		foreach (GameObject animal in animals) {
			animal.GetComponent<Rigidbody>().isKinematic = false;
			animal.GetComponent<Rigidbody>().velocity = impactVelocity;
		}
	// Clearing the flag keeps the coroutine from restarting on every physics step.
	doImpact = false;
	StartCoroutine (CameraRotate());
	}
}
    IEnumerator CameraRotate()
    {
        levelFailed = true;
        yield return new WaitForSeconds(3);

        GameManager.instance.LevelFailed();
    }
    void Update () {
	  if (levelFailed)
        {
            RCCCam.transform.RotateAround(transform.position, Vector3.up, 30 * Time.deltaTime);
            	
	    }
	}
		
}
