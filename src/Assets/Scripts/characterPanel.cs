using UnityEngine;
using UnityEngine.UI;

public class characterPanel : MonoBehaviour
{
    /// <summary>
    /// These are written by whichever character was clicked last. A null value concatenates as
    /// empty text after the label.
    /// </summary>
    public static string Name ;
    public static string Job ;
    public static string Hobby ;

    public static bool panel;

    public Text nameText;
    public Text jobText;
    public Text hobbyText;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Labels are refreshed every frame so the panel always shows the latest click.
        nameText.text = "Name: " + Name;
        jobText.text = "Job: " + Job;
        hobbyText.text = "Hobby: " + Hobby;

    }

}
