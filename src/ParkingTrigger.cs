/*
 * Counts trigger contacts in a static counter on CheckParking that every ParkingTrigger shares.
 * When a truck-body entry brings the count to 4, a 2.5-second coroutine starts, the slider object
 * shows and the zone turns green. Update cancels the timer and turns the zone blue whenever the
 * count leaves 4. If the wait completes, the truck is marked parked and GameManager's
 * level-complete coroutine runs.
 */
using UnityEngine;
using System.Collections;
using Jaldevo;

public class ParkingTrigger : MonoBehaviour {
    bool isTruckParked;
    bool isCageLanded;
    int cagesCount,currentCages;
    bool coroutineStarted;
    public GameObject ParkingSlider;

    CheckParking parking;

    Coroutine parkingCoroutine;
	
    // Use this for initialization
	void Start () {
        coroutineStarted = false;
        parkingCoroutine = null;
        parking = GetComponentInParent<CheckParking>();
        cagesCount = 2;
        isTruckParked = false;
        isCageLanded = false;
        currentCages = 0;
	}

    void OnTriggerEnter(Collider other)
    {
            string tag = other.gameObject.tag;

        // && binds before ||, so this reads as (cage base and no cage landed) or truck body.
        if (tag == "cageparkingBase" && !isCageLanded || tag == "TruckBody")
        {
            CheckParking.parkingTriggerCount++;
            // Only a truck-body entry can start the timer; a cage-base entry that makes the count
            // 4 does not.
            if (CheckParking.parkingTriggerCount == 4 && tag == "TruckBody")
            {
                parkingCoroutine = StartCoroutine(ParkingTimer());
                ParkingSlider.SetActive(true);
                parking.ChangeColor(Color.green);
            }
        }
        
    }

    void Update()
    {
        // coroutineStarted is set in the coroutine's first step, so a count change during the wait
        // stops it.
        if (coroutineStarted && CheckParking.parkingTriggerCount != 4)
        {
            StopCoroutine(parkingCoroutine);
            ParkingSlider.SetActive(false);
            coroutineStarted = false;
            parking.ChangeColor(Color.blue);
        }
    }

    void OnTriggerExit(Collider other)
    {
        string tag = other.gameObject.tag;
        if (tag == "TruckBody" || tag == "cageparkingBase")
        {
            CheckParking.parkingTriggerCount--;
        }
    }

    IEnumerator ParkingTimer()
    {
        coroutineStarted = true;
        yield return new WaitForSeconds(2.5f);
        isTruckParked = true;
        // The coroutine is started on GameManager, so it keeps running if this object is
        // deactivated.
        GameManager.instance.StartCoroutine(GameManager.instance.CRLevelComplete());
    }

	public bool getIsTruckParked(){
		return isTruckParked;
	}
    public bool getIsCageLanded() {
        return isCageLanded;
    }
}
