using UnityEngine;

public class destroyEndpoint : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Endpoint markers only live while a ride is active.
        if (TaxiPed.taxiAccept == false)
        {
            Destroy(gameObject);
        }

    }
}
