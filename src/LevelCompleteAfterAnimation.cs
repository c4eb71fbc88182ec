/*
 * Exposes a parameterless public method that ends the level through the game manager.
 */
using UnityEngine;
using Jaldevo;
public class LevelCompleteAfterAnimation : MonoBehaviour {

    public void LevelComplete()
    {
        GameManager.instance.LevelComplete();
    }
}
