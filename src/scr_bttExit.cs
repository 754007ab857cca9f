/*
 * Handles the exit button and the Escape key. A click while paused sets the controller's dead
 * flag; otherwise it quits the application. Clicked and OnClick behave the same. Escape steps back
 * one level: it unpauses a paused game, pauses a running one, sets dead while a game is starting,
 * and quits only when none of these apply.
 */
using UnityEngine;

public class scr_bttExit : MonoBehaviour {

    private GameObject objGameController;

    // Use this for initialization
    void Start () {
        objGameController = GameObject.Find("obj_gameController");
	}

    public void Clicked()
    {
        if (objGameController.GetComponent<scr_gameController>().pause == true)
        {
            objGameController.GetComponent<scr_gameController>().dead = true;
        }
        else
        {
            // Application.Quit has no effect in the editor, so the log line is the only visible
            // sign there.
            Application.Quit();
            Debug.Log("Application.Quit");
        }
        
    }

	
	// Update is called once per frame
	void Update () {

        // The order of checks matters: pause is tested first, so Escape in a paused run unpauses
        // instead of pausing again or ending it.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (objGameController.GetComponent<scr_gameController>().pause == true)
            {
                objGameController.GetComponent<scr_gameController>().pause = false;
            }
            else if (objGameController.GetComponent<scr_gameController>().runningGame == true)
            {
                objGameController.GetComponent<scr_gameController>().pause = true;
            }
            else if (objGameController.GetComponent<scr_gameController>().startingGame == true)
            {
                objGameController.GetComponent<scr_gameController>().dead = true;
            }
            else
            {
                Application.Quit();
                Debug.Log("Application.Quit");
            }
        }
	}

    public void OnClick()
    {
        if (objGameController.GetComponent<scr_gameController>().pause == true)
        {
            objGameController.GetComponent<scr_gameController>().dead = true;
        }
        else
        {
            Application.Quit();
            Debug.Log("Application.Quit");
        }
    }
}
