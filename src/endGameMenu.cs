/*
 * Shows flight results: Start reads impulse, acceleration and fuel from scoreHolder, prints them
 * and derives a damage cost and composite score; Update starts the fade out on Submit with the
 * stick held down.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class endGameMenu : MonoBehaviour
{

    private float peakImpulse;
    private float peakAcceleration;
    private float fuelRemaining;
    private int score;
    private scoreHolder planeData;

    private int totalCost;
    private int compositeScore;

    private Vector2 cursorPoint;
    private fadeOut transition;

    // Start is called before the first frame update
    void Start()
    {   
        planeData = GetComponent<scoreHolder>();
        peakImpulse = planeData.getImpulse();
        peakAcceleration = (planeData.getAcceleration() / 5000);
        fuelRemaining = planeData.getFuel();
        transform.Find("flightData").GetComponent<Text>().text = "Flight Data:" + "\n" + "Peak Collision Impulse:" + "\n " + Mathf.Round(peakImpulse).ToString() + " kg * m/s"
         + "\n" + "Peak Acceleration:" + "\n " + Mathf.Round(peakAcceleration).ToString() + " m/s^2" + "\n" + "Fuel Remaining:" + "\n " + Mathf.Round(fuelRemaining).ToString() + " u";
        
        // Example: impulse 1000 and scaled acceleration 16 give 1000 * 4 + 563 = 4563; with zero
        // impulse the cost is 563.
        totalCost = Mathf.RoundToInt(peakImpulse*Mathf.Sqrt(peakAcceleration)) + 563;
        // Fuel dominates, while the cost adds only 8192 / cost; fuel 500 and cost 4563 give 500000
        // + 1.8, rounded to 500002.
        compositeScore = Mathf.RoundToInt(1000f * fuelRemaining + (1f / totalCost) * 8192);

        // Above 50000 the cost is shown as totaled, but the composite score still appears.
        if (totalCost > 50000) {
            transform.Find("damageData").GetComponent<Text>().text = "Total Damage:" + "\n N/A (Totaled)" + "\n" + "\n" + "Composite Score:" + "\n " + compositeScore.ToString();
        } else {
            transform.Find("damageData").GetComponent<Text>().text = "Total Damage:" + "\n $" + totalCost.ToString() + ".00" + "\n" + "\n" + "Composite Score:" + "\n " + compositeScore.ToString();
        }
    }

    // Update is called once per frame
    void Update()
    {
        cursorPoint = new Vector2(Input.GetAxis("Horizontal"),Input.GetAxis("Vertical"));
        transition = GameObject.Find("fadeScreen").GetComponent<fadeOut>();

        if (Input.GetButtonDown("Submit")) {
            // Down means y below -|x| with magnitude over 0.5.
            if (cursorPoint.x > cursorPoint.y && -cursorPoint.x > cursorPoint.y && cursorPoint.magnitude > 0.5) {
                transition.beginFade = true;
            }
        }
    }

}
