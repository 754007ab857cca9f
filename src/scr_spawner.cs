/*
 * Spawns enemies and bonuses at the spawner's height. Spawning switches on once the controller
 * reports startingGame and the two category percentages add up to 100. From then on, each time
 * timer reaches currentTimeBetweenSpawns, it rolls a category and picks one prefab by a weighted
 * draw, and Spawn resets the timer. The interval shrinks as the controller's extraVel grows, and
 * the timer only advances while the game is not paused.
 */
using UnityEngine;
using System;

public class scr_spawner : MonoBehaviour {


    private GameObject objGameController;

    [Space(10, order = 0)]
    [Header("SPAWN PROBABILITY", order = 1)]
    public float enemyObjectProbability;
    public float bonusObjectProbability;

    [Space(10, order = 2)]
    [Header("INITIAL VALUES", order = 3)]
    public float timeBetweenSpawns;
    private float currentTimeBetweenSpawns;
    private bool spawning;
    /// <summary>
    /// When spawning starts this is set to the interval, so the first spawn happens in that same
    /// frame.
    /// </summary>
    private float timer = 9999.9f;

    [Header("OBJECTS TO SPAWN", order = 5)]
    [Header("Enemies", order = 6)]
    [Space(10, order = 4)]
    public GameObject[] enemyObjectsToSpawn = new GameObject[1];
    public int[] enemyIndividualProbability = new int[1];
    [Header("Bonus", order = 7)]
    public GameObject[] bonusObjectsToSpawn = new GameObject[1];
    public int[] bonusIndividualProbability = new int[1];

    /// <summary>
    /// Cleared just before Spawn and set again inside it; a new spawn is only tried while it is
    /// true.
    /// </summary>
    private bool spawned = true;


	// Use this for initialization
	void Start () {
        objGameController = GameObject.Find("obj_gameController");
        currentTimeBetweenSpawns = timeBetweenSpawns;
    }
	
	// Update is called once per frame
	void Update () {

        // Example: timeBetweenSpawns 1 with extraVel 1 gives about 1.43 seconds; with extraVel 2
        // it gives about 0.71.
        currentTimeBetweenSpawns = timeBetweenSpawns / (objGameController.GetComponent<scr_gameController>().extraVel * 0.7f);



        if (spawning == false)
        {
            if (objGameController.GetComponent<scr_gameController>().startingGame == true)
            {
                // The sum is checked only while startingGame is true. If it is wrong, the error is
                // logged every frame and spawning never starts. Nothing in this class sets
                // spawning back to false.
                if (enemyObjectProbability + bonusObjectProbability != 100)
                {
                    Debug.Log("ERROR PROBABILITY SPAWNS");
                }
                else
                {
                    spawning = true;
                    timer = currentTimeBetweenSpawns;
                }
            }
        }

        if (spawned == true && spawning == true)
        {
            if (timer >= currentTimeBetweenSpawns)
            {
                // Random.value is in [0, 1] and is compared with the percentages divided by 100.
                // Example: with enemy 80 and bonus 20, a roll of 0.5 spawns an enemy and 0.9 a
                // bonus.
                float prob = UnityEngine.Random.value;

                if (prob <= enemyObjectProbability / 100)
                {

                    float maxValueIP = 0;
                    for (int i = 0; i < enemyIndividualProbability.Length; i++)
                    {
                        maxValueIP += enemyIndividualProbability[i];
                    }

                    // Weighted pick: the draw walks through the weights, subtracting each one it
                    // passes. Example: weights 2, 3, 5 give a total of 10; a draw of 6 passes 2
                    // (leaving 4) and 3 (leaving 1), and 1 <= 5 picks index 2.
                    float decRemainingIP = UnityEngine.Random.Range(0, maxValueIP);
                    int spIndexObject = -1;
                    for (int i = 0; i < enemyIndividualProbability.Length; i++)
                    {
                        if (decRemainingIP <= enemyIndividualProbability[i])
                        {
                            spIndexObject = i;
                            spawned = false;
                            Spawn(0, spIndexObject);
                            break;
                        }
                        else
                        {
                            decRemainingIP -= enemyIndividualProbability[i];
                        }
                    }
                }
                else if (prob <= enemyObjectProbability / 100 + bonusObjectProbability / 100)
                {
                    float maxValueIP = 0;
                    for (int i = 0; i < bonusIndividualProbability.Length; i++)
                    {
                        maxValueIP += bonusIndividualProbability[i];
                    }

                    float decRemainingIP = UnityEngine.Random.Range(0, maxValueIP);
                    int spIndexObject = -1;
                    for (int i = 0; i < bonusIndividualProbability.Length; i++)
                    {
                        if (decRemainingIP <= bonusIndividualProbability[i])
                        {
                            spIndexObject = i;
                            spawned = false;
                            Spawn(1, spIndexObject);
                            break;
                        }
                        else
                        {
                            decRemainingIP -= bonusIndividualProbability[i];
                        }
                    }
                }

            }
            else
            {
                // The timer does not advance in a frame that attempts a spawn, and never while
                // paused.
                if (objGameController.GetComponent<scr_gameController>().pause == false)
                    timer += Time.deltaTime;
            }

        }
    }

    void Spawn(int classSpawn, int spIndexObject)
    {
        // x is random in [-3, 2] world units, y comes from the spawner and z is 0; the rotation is
        // random about the z axis.
        Vector3 iniPos = new Vector3(UnityEngine.Random.Range(-3.0f, 2.0f), transform.position.y, 0);
        float rotation = UnityEngine.Random.Range(0.0f, 360.0f);

        if (classSpawn == 0)   //ENEMIES
        {
            Instantiate(enemyObjectsToSpawn[spIndexObject], iniPos, Quaternion.Euler(0, 0, rotation));
        }
        else if (classSpawn == 1) //BONUS
        {
            Instantiate(bonusObjectsToSpawn[spIndexObject], iniPos, Quaternion.Euler(0, 0, rotation));
        }
        else
        {
            Debug.Log("ERROR");
        }


        // The timer is reset only while spawning, so the interval counts from the last spawn.
        if (spawning)
        {
            spawned = true;
            timer = 0;
        }
    }
}
