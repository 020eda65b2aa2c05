using UnityEngine;
using UnityEngine.UI;


public class clickFarm : MonoBehaviour
{

    public GameObject[] farmers;
    public Text farmtext;

    public int numberofFarmerStart;

    // Start is called before the first frame update
    void Start()
    {
        farmers = GameObject.FindGameObjectsWithTag("farmer");
        // The starting count is captured once. The current count is queried every frame, for
        // example "Farmers: 7/10".
        numberofFarmerStart = farmers.Length;
    }

    // Update is called once per frame
    void Update()
    {
        farmers = GameObject.FindGameObjectsWithTag("farmer");
        farmtext.text = "Farmers: " + farmers.Length + "/" + numberofFarmerStart;
    }
}
