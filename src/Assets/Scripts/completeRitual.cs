using UnityEngine;

public class completeRitual : MonoBehaviour
{
    /// <summary>
    /// This is the resting position the panel returns to whenever no completion is playing.
    /// </summary>
    private Vector3 location;
    public static bool playPanel;
    public float timer;

    // Start is called before the first frame update
    void Start()
    {
        location = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (playPanel == false)
        {
            transform.position = location;
            timer = 0;
        }

        if (playPanel == true)
        {
            timer += Time.deltaTime;
            // The panel rises 400 units per second for about 5 seconds, roughly 2000 units, then
            // snaps back on the next frame.
            transform.Translate(0, 400 * Time.deltaTime, 0);

            if (timer > 5f)
            {
                playPanel = false;
            }

        }
    }
}
