/*
 * Decides level completion from what enters the finish trigger, with the rule chosen by the
 * selected level number. In levels 0 and 2, an object tagged Player completes the level. In level
 * 1, the count of cages inside the trigger must reach the game manager's cage total. Cages leaving
 * the trigger lower the count whatever the level.
 */
using UnityEngine;
using Jaldevo;

public class FinishPoint : MonoBehaviour
{
    private bool levelComplete;
    private int cagesCount;
    private ForkLiftController liftController;
    private bool triggerEnabled;
    void Start()
    {
        cagesCount = 0;
        levelComplete = false;
        triggerEnabled = true;
        liftController = FindObjectOfType<ForkLiftController>();
    }

    void OnTriggerEnter(Collider other)
    {
        switch(LevelSelcectionScript.selectedLevelNumber)
        {
            case 0:
                if (other.gameObject.tag == "Player")
                {
                    GameManager.instance.LevelComplete();
                }
                break;
            case 1:
                {
                    if (other.gameObject.tag == "cage")
                    {
                        cagesCount++;
                        print(cagesCount);
                        // The check is an equality test made on each cage entry. For a total of 3,
                        // the third entry completes the level, and an exit followed by a re-entry
                        // reaches 3 again and calls LevelComplete again.
                        if (cagesCount == GameManager.instance.getLevelCages())
                        {
                            GameManager.instance.LevelComplete();
                        }
                    }
                }
                break;
            case 2:
                if (other.gameObject.tag == "Player")
                {
                    GameManager.instance.LevelComplete();
                }
                break;
            // Any other level number resets the count instead of checking tags.
            default:
                cagesCount = 0;
                break;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if(other.gameObject.tag == "cage")
        {
            // This runs for every level number, so exits that have no matching counted entry can
            // push the count below zero.
            cagesCount--;
        }
    }
}
