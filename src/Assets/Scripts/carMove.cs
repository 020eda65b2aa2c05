/*
 * Moves the player's car on W, A, S and D, each key giving a fixed diagonal step scaled by frame
 * time, and swaps to one of four sprites per direction.
 */
using UnityEngine;

public class carMove : MonoBehaviour
{
    private float curSpeed;
    private float playerSpeed = 8f;
    private float playerSpeedLeft = 15f;
    private float playerSpeedRight = 15f;
    private float playerSpeedDown = 7f;



    private int move = 0;

    public Sprite sprite1;
    public Sprite sprite2;
    public Sprite sprite3;
    public Sprite sprite4;

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        Quaternion roteren = transform.localRotation;
        // The four key checks are separate ifs, so holding two keys adds both steps in one frame.
        if (Input.GetKey(KeyCode.W))
        {
            // Example: at 60 frames per second, W moves about 0.25 left and 0.13 up.
            transform.Translate(0 - playerSpeedLeft * Time.deltaTime, playerSpeed * Time.deltaTime, 0);
            gameObject.GetComponent<SpriteRenderer>().sprite = sprite1;
            // Local rotation is reset to zero with each key, so Translate's local axes match the
            // parent's.
            roteren.eulerAngles = new Vector3(0, 0, 0);
            transform.localRotation = roteren;
        }
        if (Input.GetKey(KeyCode.S))
        {
            transform.Translate(playerSpeedLeft * Time.deltaTime, 0 - playerSpeed * Time.deltaTime, 0);
            gameObject.GetComponent<SpriteRenderer>().sprite = sprite2;
            roteren.eulerAngles = new Vector3(0, 0, 0);
            transform.localRotation = roteren;
        }

        if (Input.GetKey(KeyCode.A))
        {
            transform.Translate(0 - playerSpeedRight * Time.deltaTime, 0 - playerSpeed * Time.deltaTime, 0);
            gameObject.GetComponent<SpriteRenderer>().sprite = sprite3;
            roteren.eulerAngles = new Vector3(0, 0, 0);
            transform.localRotation = roteren;
        }

        if (Input.GetKey(KeyCode.D))
        {
            // D climbs with playerSpeedDown at 7, a little slower than the 8 the other keys use
            // vertically.
            transform.Translate(playerSpeedRight * Time.deltaTime, playerSpeedDown * Time.deltaTime, 0);
            gameObject.GetComponent<SpriteRenderer>().sprite = sprite4;
            roteren.eulerAngles = new Vector3(0, 0, 0);
            transform.localRotation = roteren;
        }
        
    }

    void MoveCar()
    {
        
    }
}
