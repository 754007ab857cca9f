/*
 * Shows or hides the records panel by setting one of two animator flags after a delay.
 * "showRecordsAds" is used when the master object's ADS is set, "showRecords" otherwise. While a
 * game is starting or running, both flags are cleared at once with no delay. Outside a game,
 * Update compares the controller's showRecords with the flags and starts a delayed coroutine;
 * waiting blocks a second one until it finishes.
 */
using UnityEngine;
using System.Collections;

public class scr_animRecords : MonoBehaviour {


    private Animator anim;
    private GameObject objGameController;
    private bool waiting;

    public float waitSecondsShow;
    public float waitSecondsHide;


    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();
        objGameController = GameObject.Find("obj_gameController");
    }

    // Update is called once per frame
    void Update()
    {
        if (objGameController.GetComponent<scr_gameController>().startingGame == true || objGameController.GetComponent<scr_gameController>().runningGame == true)
        {
            anim.SetBool("showRecords", false);
            anim.SetBool("showRecordsAds", false);
        }
        else
        {
            if (objGameController.GetComponent<scr_gameController>().showRecords == true)
            {
                if (anim.GetBool("showRecords") == false && anim.GetBool("showRecordsAds") == false && waiting == false)
                {
                    waiting = true;
                    StartCoroutine(ShowAnim());
                }
            }
            else
            {
                // Either flag counts as shown, so hiding starts whichever layout is up.
                if ((anim.GetBool("showRecords") == true || anim.GetBool("showRecordsAds") == true) && waiting == false)
                {
                    waiting = true;
                    StartCoroutine(HideAnim());
                }
            }
        }
    }

    IEnumerator ShowAnim()
    {
        yield return new WaitForSeconds(waitSecondsShow);

        // ADS is read when the delay ends, not when Update started the coroutine.
        if (GameObject.Find("obj_master").GetComponent<scr_master>().ADS)
        {
            anim.SetBool("showRecordsAds", true);
        }
        else
        {
            anim.SetBool("showRecords", true);
        }
        waiting = false;
    }

    IEnumerator HideAnim()
    {
        yield return new WaitForSeconds(waitSecondsHide);

        if (GameObject.Find("obj_master").GetComponent<scr_master>().ADS)
        {
            anim.SetBool("showRecordsAds", false);
        }
        else
        {
            anim.SetBool("showRecords", false);
        }

        waiting = false;
    }
}
