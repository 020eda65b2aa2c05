using UnityEngine;

public class _Manager : MonoBehaviour
{
    public GameObject characterPanelOBJ;
    /// <summary>
    /// This flag is static so a clicked ped can open the panel without holding a reference to it.
    /// </summary>
    public static bool characterPanelBool;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (characterPanelBool)
        {
            characterPanelOBJ.SetActive(true);
        }
        
    }

    /// <summary>
    /// This is the panel close button. It undoes the pause set when a character was clicked.
    /// </summary>
    public void closePanel()
    {
        Time.timeScale = 1;
        characterPanelBool = false;
        characterPanelOBJ.SetActive(false);
    }

    public void acceptJourney()
    {
        Time.timeScale = 1;
        characterPanelBool = false;
        characterPanelOBJ.SetActive(false);
        // Setting this starts the ride in TaxiPed and makes destroyQuest remove the quest markers.
        TaxiPed.taxiAccept = true;

    }
}
