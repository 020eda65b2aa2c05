using UnityEngine;

public class pointTowards : MonoBehaviour
{
    private GameObject target;
    private Vector3 targetPoint;
    private Quaternion targetRotation;

    // Start is called before the first frame update
    void Start()
    {
        // Only the first ped found at Start is tracked, so peds spawned later are not followed.
        target = GameObject.FindWithTag("ped");
    }

    // Update is called once per frame
    void Update()
    {
        // LookAt turns the object's forward axis toward the ped.
        transform.LookAt(target.transform);
    }
}
