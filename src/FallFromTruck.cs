/*
 * Fails the level when this object collides with anything tagged terrain.
 */
using UnityEngine;
using Jaldevo;
public class FallFromTruck : MonoBehaviour
{
    void OnCollisionEnter(Collision cols)
    {
        if (cols.gameObject.tag == "terrain")
             GameManager.instance.LevelFailed();
    }
}
