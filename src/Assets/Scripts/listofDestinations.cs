using UnityEngine;

public class listofDestinations : MonoBehaviour
{
    public static GameObject[] destinations;


    // Use this for initialization
    void Start()
    {
        // This static list is filled once at Start, so destinations must be in the scene before
        // any ped is clicked.
        destinations = GameObject.FindGameObjectsWithTag("destination");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
