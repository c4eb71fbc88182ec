/*
 * Fills a UI Slider from 0 toward 100 at speed units per second and shows the whole-number
 * percentage in a Text, then "Done!" once the amount reaches 100.
 */
using UnityEngine;
using UnityEngine.UI;

public class ParkingSlider : MonoBehaviour {
    public Transform textIndicator;
    [SerializeField]
    private float currentAmount;
    [SerializeField]
    private float speed;
    Slider slider;
	void Start () {
        slider = GetComponent<Slider>();
	}
    void OnEnable()
    {
        // Each enable restarts the fill from zero.
        currentAmount = 0; 
    }
	// Update is called once per frame
	void Update () {
        if (currentAmount < 100)
        {
            // For example, with speed 40 the amount reaches 100 after 2.5 seconds.
            currentAmount += speed * Time.deltaTime;
            textIndicator.GetComponent<Text>().text = ((int)currentAmount).ToString()+"%";
        }
        else
        {
            textIndicator.GetComponent<Text>().text = "Done!";
        }
        slider.value = currentAmount;
	}
}
