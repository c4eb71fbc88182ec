/*
 * Moves a child Lifter transform up or down on each physics step. The L and K keys drive it, as do
 * UI button press and release callbacks that set held flags, and up wins when both are held. After
 * each move, the lifter's local height is clamped between minLiftValue and maxLiftValue, and its
 * local x and z are held at their starting values.
 */
using UnityEngine;

public class ForkLiftController : MonoBehaviour
{
    public float minLiftValue;
    public float maxLiftValue;
    public float liftSpeed =0.5f;

    private Transform lifter;
    private Vector3 lifterPos;
    private float liftValue;
    private bool isCageChild;
    private Vector3 rbVelocity;
    private Vector3 rbZDirection;
    
    private bool upPressed;
    private bool downPressed;




    // Use this for initialization
    void Start()
    {
        // Start requires a direct child named Lifter; its starting local position supplies the
        // fixed x and z.
        lifter = gameObject.transform.FindChild("Lifter");
        lifterPos = lifter.localPosition;

        upPressed = false;
        downPressed = false;

    }
    

   
    // Update is called once per frame
    void Update()
    {

    }

    void FixedUpdate()
    {
        if (Input.GetKey(KeyCode.L) || upPressed)
        {
            // Translate moves in the lifter's own space by default; at liftSpeed 0.5 it rises 0.5
            // units per second.
            lifter.Translate(Vector3.up * liftSpeed * Time.deltaTime);
        }
        else if (Input.GetKey(KeyCode.K) || downPressed)
        {
            lifter.Translate(Vector3.down * liftSpeed * Time.deltaTime);
        }
        // Clamping after the move undoes any overshoot in the same step; e.g. with min 0 and max
        // 2, a height of 2.01 becomes 2.
        lifterPos.y = Mathf.Clamp(lifter.localPosition.y, minLiftValue, maxLiftValue);

        lifter.localPosition = lifterPos;
    }

    // Lifter Up and Lifter Down are button click functions
    public void UpPressed()
    {
        // Each flag stays set until its matching release call, so the lifter keeps moving while a
        // button is held.
        upPressed = true;
    }
    public void UpReleased()
    {
        upPressed = false;
    }
    public void DownPressed()
    {
        downPressed = true;
    }
    public void DownReleased()
    {
        downPressed = false;
    }

    public bool getIsCageChild()
    {
        return isCageChild;
    }
}
