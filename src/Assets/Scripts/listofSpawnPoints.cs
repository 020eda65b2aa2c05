/*
 * Spawns a new passenger when the static pedSpawn flag is raised, as TaxiPed does after each
 * journey.
 */
using UnityEngine;

public class listofSpawnPoints : MonoBehaviour
{
    public static GameObject[] spawns;
    public GameObject[] peds;
    public static bool pedSpawn;
    public int randomPed;

    // Use this for initialization
    void Start()
    {
        spawns = GameObject.FindGameObjectsWithTag("spawnPoint");
    }

    // Update is called once per frame
    void Update()
    {
        if (pedSpawn) {
            // Random.Range(0, 2) yields 0 or 1, so only the first two peds prefabs are used.
            randomPed = Random.Range(0, 2);
            SpawnPed();
            pedSpawn = false;
        }

    }

    void SpawnPed()
    {
        // Needs at least ten spawnPoint objects, since the index runs 0 to 9.
        Vector3 spawnPosition = spawns[Random.Range(0, 10)].transform.position;
        Instantiate(peds[randomPed], spawnPosition, Quaternion.identity);

    }


}
