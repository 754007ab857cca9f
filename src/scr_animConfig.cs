/*
 * Makes the animator's "showConfig" flag follow the game controller's showConfig field, with a
 * delay set in the Inspector. Update starts ShowAnim or HideAnim only when the flag and the
 * controller differ and no coroutine is pending. The waiting field blocks a second coroutine until
 * the first has set the flag.
 */
using UnityEngine;
using System.Collections;

public class scr_animConfig : MonoBehaviour {


    private Animator anim;
    private GameObject objGameController;
    private bool waiting;

    public float waitSecondsShow;
    public float waitSecondsHide;


	// Use this for initialization
	void Start () {
        anim = GetComponent<Animator>();
        objGameController = GameObject.Find("obj_gameController");
	}
	
	// Update is called once per frame
	void Update () {
	    if (objGameController.GetComponent<scr_gameController>().showConfig == true)
        {
            if (anim.GetBool("showConfig") == false && waiting == false)
            {
                waiting = true;
                StartCoroutine(ShowAnim());
            }
        }
        else
        {
            if (anim.GetBool("showConfig") == true && waiting == false)
            {
                waiting = true;
                StartCoroutine(HideAnim());
            }
        }
	}

    IEnumerator ShowAnim()
    {
        // Until this delay ends the flag still holds its old value, so without waiting Update
        // would start a new coroutine every frame.
        yield return new WaitForSeconds(waitSecondsShow);
        anim.SetBool("showConfig", true);
        waiting = false;
    }

    IEnumerator HideAnim()
    {
        yield return new WaitForSeconds(waitSecondsHide);
        anim.SetBool("showConfig", false);
        waiting = false;
    }
}
