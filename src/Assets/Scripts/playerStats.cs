/*
 * Holds the shared static stats that workers change each frame, and shows them as percentages.
 */
using UnityEngine;
using UnityEngine.UI;

public class playerStats : MonoBehaviour
{
    public static float loyality;
    public static float money;
    public static float coercion;
    public static float food;

    public GameObject[] farmers;
    public Text loyalityText;
    public Text moneyText;
    public Text foodText;
    public Text coercionText;
    // Start is called before the first frame update
    void Start()
    {
        // All four stats start at 50 each time this component starts.
        money = 50;
        coercion = 50;
        food = 50;
        loyality = 50;
    }

    // Update is called once per frame
    void Update()
    {
        loyalityText.text = "Loyality: " + loyality.ToString("F2") + "%";
        moneyText.text = "Money: " + money.ToString("F2") + "%";
        foodText.text = "Food: " + food.ToString("F2") + "%";
        coercionText.text = "Coercion: " + coercion.ToString("F2") + "%";

        // Loyalty is the plain average of the other three, and the text above shows last frame's
        // value; example: 60, 50 and 40 give 50.
        loyality = (money + coercion + food) / 3;


    }
}
