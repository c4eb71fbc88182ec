/*
 * Counts hits on objects tagged "Collideable" and shows them as "current / limit". The level fails
 * when the count reaches GameManager's per-level limit. Any hit on a "CollideableAnimal" fails the
 * level at once, and "Player" hits are ignored.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollisionDetector : MonoBehaviour {

	public Text collisionText;
	int currentCollisions;
	int levelCollisions;
	// Use this for initialization
	void Start () {
		currentCollisions = 0;
		// The limit depends on the level, for example 5 for level 2.
		levelCollisions = Jaldevo.GameManager.instance.getLevelCollisions();
		print (currentCollisions + " / " + levelCollisions);
		collisionText.text =currentCollisions+ " / " +  levelCollisions;
	}

    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Player")
            return;

        if (other.gameObject.tag == "Collideable")
        {
            currentCollisions++;
            collisionText.text = currentCollisions + " / "+ levelCollisions;
            print("current: "+currentCollisions + "LevelCollisions: "+ levelCollisions);
			if (currentCollisions == levelCollisions) {
                    Jaldevo.GameManager.instance.LevelFailed();
			}
        }
        else if(other.gameObject.tag == "CollideableAnimal")
        {
            Jaldevo.GameManager.instance.LevelFailed();
        }
    }
}
