/*
 * Each LateUpdate, copies whether a game is starting or running into the animator's "RunOrLoad"
 * parameter and the public RunOrLoad field. Only on the object named "btt_config" does it also set
 * "SwapShowHide" true for the one frame in which RunOrLoad changes, using lastROL as the previous
 * value.
 */
using UnityEngine;

public class scr_animIfGameRunning : MonoBehaviour {

    private Animator anim;
    private GameObject objGameController;
    [HideInInspector]
    public bool RunOrLoad;

    /// <summary>
    /// Starts false, so a game already running on the first frame also counts as a change.
    /// </summary>
    private bool lastROL;
    

	// Use this for initialization
	void Start () {
        anim = GetComponent<Animator>();
        objGameController = GameObject.Find("obj_gameController");
        
	}
	
    void LateUpdate()
    {
        if (objGameController.GetComponent<scr_gameController>().startingGame == true || objGameController.GetComponent<scr_gameController>().runningGame == true)
        {
            anim.SetBool("RunOrLoad", true);
            RunOrLoad = true;
        }
        else
        {
            anim.SetBool("RunOrLoad", false);
            RunOrLoad = false;
        }


        if (this.gameObject.name == "btt_config")
        {
            if (lastROL != RunOrLoad)
            {
                anim.SetBool("SwapShowHide", true);
                lastROL = RunOrLoad;
            }
            else
            {
                anim.SetBool("SwapShowHide", false);
            }
        }
    }
}
