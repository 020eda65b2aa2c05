/*
 * A passenger waiting for the Player-tagged taxi. Start rolls a name, hobby and job and spawns
 * quest markers. A click near the taxi picks a destination and opens the panel through _Manager,
 * whose accept button sets the static taxiAccept. While that flag holds, the passenger rides at
 * the taxi's position against a countdown. It finishes a ritual when dropped near the destination
 * and fails when time runs out. Either way it asks listofSpawnPoints for a new passenger and
 * destroys itself after destroyTimer.
 */
using UnityEngine;

public class TaxiPed : MonoBehaviour
{
    public GameObject target;
    public GameObject taxi;

    public GameObject Marker;
    public GameObject MarkerLarge;
    public bool endPoint;

    public GameObject quest;
    public GameObject questLarge;

    public int randomFirst;
    public int randomLast;
    public int randomHobby;
    public int randomJob;

    public string job = "Farmer";
    public string name = "Jack Jackson 3rd";
    public string hobby = "Not dying";

    /// <summary>
    /// Static, so one value is shared by every TaxiPed; destroyQuest and destroyEndpoint read it to
    /// remove their markers.
    /// </summary>
    public static bool taxiAccept;
    public bool firstCalculate;
    public bool destroy;
    public float destroyTimer = 5f;
    

    void Start()
    {
        taxi = GameObject.FindGameObjectWithTag("Player");
        randomFirst = Random.Range(0, 50);
        randomLast = Random.Range(0, 50);
        randomHobby = Random.Range(0, 50);
        randomJob = Random.Range(0, 50);
        job = "Random plz";
        name = nameArray.firstNames[randomFirst] + " " + nameArray.lastNames[randomLast];
        hobby = nameArray.hobbies[randomHobby];
        job = nameArray.jobs[randomJob];


        Instantiate(quest, transform.position, Quaternion.identity);
        Instantiate(questLarge, transform.position, Quaternion.identity);

        // Overrides the field's initial 5, so removal happens two seconds after a journey ends.
        destroyTimer = 2;
    }

    void Update()
    {
        if (taxiAccept)
        {
            if (firstCalculate == false)
            {
                float distance = Vector3.Distance(target.transform.position, transform.position);
                // Example: a destination 20 units away gives 12 seconds.
                TaxiCode.taxiTimer = distance * 0.6f;
                firstCalculate = true;
            }

            TaxiCode.taxiTimer -= Time.deltaTime;

            if (TaxiCode.taxiTimer <= 0)
            {
                destroy = true;
                endPoint = false;
                listofSpawnPoints.pedSpawn = true;
                taxiAccept = false;
            }

            // Disabling the collider stops further clicks on a passenger already riding.
            transform.GetComponent<BoxCollider2D>().enabled = false;
            transform.position = taxi.transform.position;
            float distanceOfTarget = Vector3.Distance(target.transform.position, transform.position);

            // endPoint limits the destination markers to one pair per journey.
            if (endPoint == false) {
                Instantiate(Marker, target.transform.position, Quaternion.identity);
                Instantiate(MarkerLarge, target.transform.position, Quaternion.identity);
                endPoint = true;
            }
            
            if (distanceOfTarget < 2.1f)
            {
                //Finish ritual
                TaxiCode.ritualCount++;
                endPoint = false;
                listofSpawnPoints.pedSpawn = true;
                destroy = true;
                taxiAccept = false;
                completeRitual.playPanel = true;
            }           
        }

        if (destroy)
        {
            destroyTimer -= Time.deltaTime;
            if (destroyTimer < 0)
            {
                Destroy(this.gameObject);
            }
        }
    }


    private void OnMouseDown()
    {
        // Random.Range(1, 4) yields 1, 2 or 3, so destinations needs at least four entries and
        // index 0 is never picked; the target is set on any click, near or not.
        target = listofDestinations.destinations[Random.Range(1,4)];

        float d = Vector3.Distance(this.transform.position, taxi.transform.position);
        if (d < 1.5f) {
            characterPanel.Name = name;
            characterPanel.Job = job;
            characterPanel.Hobby = hobby;
            _Manager.characterPanelBool = true;
            Time.timeScale = 0f;
        }
        
    }
}
