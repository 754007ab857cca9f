/*
 * A falling object. Start picks a random size and speed from three-band probability settings and
 * scales the object to that size. Update moves it down each frame unless paused. Below y = -1 it
 * adds bonusForPoints to the controller's points and destroys itself. Speed is multiplied by the
 * controller's bonusVel, and also by extraVel while not dead; after death it falls at a fifth of
 * the bonusVel speed.
 */
using UnityEngine;
using System;

public class scr_enemy : MonoBehaviour {




    private GameObject objGameController;
    private float bonusVel;
    [Header("SIZE", order = 1)]
    private float size;
    public float porbToBeSmaller;
    public float probToBeBigger;
    public float minSize;
    public float normalSize;
    public float maxSize;

    [Header("VELOCITY", order = 3)]
    private float vel;
    public float probToBeSlower;
    public float probToBeFaster;
    public float minVel;
    public float normalVel;
    public float maxVel;


    // Use this for initialization
    void Start () {
        objGameController = GameObject.Find("obj_gameController");

        // Each roll in [0, 100] falls into one of three bands. Up to the first percentage, the
        // value scales linearly from min to normal. The next band, as wide as the second
        // percentage, gives exactly normal. Any higher roll scales from normal to max.
        float propSize = UnityEngine.Random.Range(0, 100.0f);
        float propVel = UnityEngine.Random.Range(0, 100.0f);

        //PROBABILITES: SIZE
        if (propSize <= porbToBeSmaller)
        {
            // Example: porbToBeSmaller 20, roll 10, minSize 0.5, normalSize 1 gives 10/20*0.5+0.5
            // = 0.75.
            size = (propSize / porbToBeSmaller) * (normalSize - minSize) + minSize;
        }
        else if (propSize > porbToBeSmaller && propSize < porbToBeSmaller + probToBeBigger)
        {
            size = normalSize;
        }
        else if (propSize >= porbToBeSmaller + probToBeBigger)
        {
            // Example: with percentages 20 and 30, a roll of 75 gives (75-50)/50 = 0.5, halfway
            // from normalSize to maxSize.
            size = ((propSize - porbToBeSmaller - probToBeBigger) / (100.0f - porbToBeSmaller - probToBeBigger)) * (maxSize - normalSize) + normalSize;
        }

        //PROBABILITES: VELOCITY
        if (propVel <= probToBeSlower)
        {
            vel = (propVel / probToBeSlower) * (normalVel - minVel) + minVel;
        }
        else if (propVel > probToBeSlower && propVel < probToBeSlower + probToBeFaster)
        {
            vel = normalVel;
        }
        else if (propVel >= probToBeSlower + probToBeFaster)
        {
            vel = ((propVel - probToBeSlower - probToBeFaster) / (100.0f - probToBeSlower - probToBeFaster)) * (maxVel - normalVel) + normalVel;
        }



        // This check only logs; the size and speed above were already computed from the settings
        // as given.
        if (porbToBeSmaller + probToBeBigger > 100 || porbToBeSmaller + probToBeBigger < 0 || probToBeSlower + probToBeFaster > 100 || probToBeSlower + probToBeFaster < 0)
        {
            Debug.Log("PROBABILITY ERROR");
        }
        

        transform.localScale = new Vector3(size, size, size);

    }

    // Update is called once per frame
    void Update()
    {
        if (objGameController.GetComponent<scr_gameController>().pause == false)
        {
            bonusVel = objGameController.GetComponent<scr_gameController>().bonusVel;

            if (objGameController.GetComponent<scr_gameController>().dead == false)
            {
                // Multiplying by Time.deltaTime makes vel a rate per second rather than per frame.
                this.transform.position -= new Vector3(0, (vel * Time.deltaTime * 3) * bonusVel * objGameController.GetComponent<scr_gameController>().extraVel, 0);
            }
            else
            {
                this.transform.position -= new Vector3(0, (vel * Time.deltaTime * 3) * bonusVel / 5, 0);
            }

            if (transform.position.y < -1.0f)
            {
                // Each object that passes below y = -1 is worth bonusForPoints points, including
                // after dead is set.
                objGameController.GetComponent<scr_gameController>().points += (1 * objGameController.GetComponent<scr_gameController>().bonusForPoints);
                Destroy(this.gameObject);
            }
        }
	}
}
