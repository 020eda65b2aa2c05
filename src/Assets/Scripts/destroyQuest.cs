using UnityEngine;

public class destroyQuest : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Vector3 pos = transform.position;
        // This lifts the marker 0.6 units above the ped it was spawned on.
        pos.y = pos.y + 0.6f;
        transform.position = pos;
    }

    // Update is called once per frame
    void Update()
    {
        // Any accepted ride removes every quest marker, not only the one for the chosen ped.
        if (TaxiPed.taxiAccept == true)
        {
            Destroy(gameObject);
        }

    }
}
