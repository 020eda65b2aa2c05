/*
 * Keeps the in-game clock. AddMinute adds secondMinutes to minute once per second, and Update
 * zero-pads the time for display and rolls minutes into hours and hours into days. The static hour
 * is what the worker scripts schedule from.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    public int day;
    public static int hour;
    public int minute;
    public int secondMinutes;
    public Text timerText;

    public string hourText;
    public string minuteText;

    // Start is called before the first frame update
    void Start()
    {
        // Starts at once and repeats every second of scaled time, so it halts while timeScale is
        // 0.
        InvokeRepeating("AddMinute", 0, 1);
        day = 1;
        hour = 0;
    }

    private void Update()
    {
        hourText = hour.ToString();
        minuteText = minute.ToString();

        if (hourText == "0")
        {
            hourText = "00";
        }

        if (hour < 10 && hour > 0)
        {
            hourText = "0" + hourText;
        }

        if (minute < 10 && minute > 0)
        {
            minuteText = "0" + minuteText;
        }

        if (minuteText == "0")
        {
            minuteText = "00";
        }

        timerText.text = "Day: " + day + " " + hourText + ":" + minuteText;

        if (hour >= 24)
        {
            day++;
            hour = 0;
            minute = 0;
        }

        // Any excess over 60 is dropped: with secondMinutes 25, minute goes 50, 75, then 0.
        if (minute >= 60)
        {
            hour++;
            minute = 0;
        }
    }

    void AddMinute()
    {
        minute += secondMinutes;
    }
}
