/*
 * Fails the level through the game manager whenever this object collides with an object tagged
 * CageBody.
 */
using UnityEngine;

public class CageFallChecker : MonoBehaviour
{
    void OnCollisionEnter(Collision other)
    {
        if(other.gameObject.tag == "CageBody")
        {
            Jaldevo.GameManager.instance.LevelFailed();
            print("Collided with terrain");
        }
    }
}
