using UnityEngine;
using UnityEngine.UI;

public class TaxiCode : MonoBehaviour
{
    public Text ritualText;
    public Text timerText;
    /// <summary>
    /// Both fields are static so TaxiPed can write them without a reference to this component.
    /// </summary>
    public static int ritualCount;

    public static float taxiTimer;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The remaining time is shown with two decimals.
        timerText.text = "Timer: " + taxiTimer.ToString("F2");

        ritualText.text = "Rituals: " + ritualCount.ToString();
    }
}
