/*
 * Drives one farmer through a day keyed to the static Timer.hour. At set hours it picks a tagged
 * scene object as its target and walks there. While standing still at the farm, food stall or
 * home, it changes the shared playerStats food and money each frame. Loyalty from playerStats
 * minus its own angry value decides whether it revolts, which reroutes the 9 and 11 o'clock trips.
 * Clicking it fills the static characterPanel fields, shows the panel and pauses the game.
 */
using UnityEngine;

public class FarmerScript : MonoBehaviour
{
    public GameObject target;
    public GameObject characterPanelOBJ;
    public float speed;
    public string job = "Farmer";
    public string name = "Jack Jackson 3rd";
    public string hobby = "Not dying";
    public string moveTo;
    public bool moving;
    public bool revolt;
    public int revoltAction;

    public int randomFirst;
    public int randomLast;
    public int randomHobby;

    public float overallLoyality;

    public float angry;
    public float loyality;

    void Start()
    {
        // Random.Range with ints excludes the upper bound, so each index is 0 to 49, matching the
        // 50 entries in each nameArray list used here.
        randomFirst = Random.Range(0, 50);
        randomLast = Random.Range(0, 50);
        randomHobby = Random.Range(0, 50);

        // Gives Update a target object to compare positions against before the first scheduled
        // hour.
        target = GameObject.FindGameObjectWithTag("nothing");
        speed = Random.Range(1.75f, 2.5f);
        job = "Farmer";
        name = nameArray.firstNames[randomFirst] + " " + nameArray.lastNames[randomLast]; 
        hobby = nameArray.hobbies[randomHobby];
    }

    void Update()
    {
        if (Timer.hour == 4)
        {
            target = GameObject.FindGameObjectWithTag("farm");
            moving = true;
        }
        if (Timer.hour == 9)
        {
            // Once rolled, revoltAction is 0, 1 or 2, so a revolting farmer heads for revoltSpot1
            // only one time in three.
            if (revoltAction == 1)
            {
                target = GameObject.FindGameObjectWithTag("revoltSpot1");
                moving = true;
            } else
            {
                target = GameObject.FindGameObjectWithTag("food");
                moving = true;
            }

        }
        if (Timer.hour == 11)
        {
            if (revoltAction == 1)
            {
                target = GameObject.FindGameObjectWithTag("revoltSpot1");
                moving = true;
            }
            else
            {
                target = GameObject.FindGameObjectWithTag("farm");
                moving = true;
            }

        }
        if (Timer.hour == 14)
        {
            target = GameObject.FindGameObjectWithTag("home");
            moving = true;
        }

        if (moving)
        {
            transform.position = Vector2.MoveTowards(transform.position, target.transform.position, speed * Time.deltaTime);
        }
        // Exact float comparison works because MoveTowards returns the target point itself once it
        // is within one step.
        if (transform.position.x == target.transform.position.x)
        {
            if (transform.position.y == target.transform.position.y)
            {
                moving = false;
            }
        }


        if (target == GameObject.FindGameObjectWithTag("farm"))
        {
            if (moving == false) {
                // At 0.05 per second, a farmer idle at the farm for 60 seconds adds 3 food.
                playerStats.food += 0.05f * Time.deltaTime;
            }
        }

        if (target == GameObject.FindGameObjectWithTag("food"))
        {
            if (moving == false)
            {
                playerStats.food -= 0.1f * Time.deltaTime;
            }
        }

        if (target == GameObject.FindGameObjectWithTag("home"))
        {
            if (moving == false)
            {
                playerStats.food -= 0.05f * Time.deltaTime;
            }
            // Money drains whenever home is the target, walking or not.
            playerStats.money -= 0.025f * Time.deltaTime;
        }

        //Loyality update
        overallLoyality = playerStats.loyality - angry;

        // Example: loyality 50 and angry 35 give 15, so a farmer not already revolting rolls a
        // revoltAction.
        if (overallLoyality <= 20f && revolt == false)
        {
            revoltAction = Random.Range(0, 3);
            revolt = true;
        }

        if (revolt == true && overallLoyality > 20f)
        {
            revolt = false;
        }

    }

    private void OnMouseDown()
    {
        characterPanel.Name = name;
        characterPanel.Job = job;
        characterPanel.Hobby = hobby;
        characterPanelOBJ.SetActive(true);
        Time.timeScale = 0f;
    }

}
