/*
 * Sets the animator's "Pause" flag from the controller's pause field every frame. While paused, a
 * left click below world y = 7 unpauses the game, the same as the pause panel.
 */
using UnityEngine;

public class scr_sameOpacityAsParent : MonoBehaviour {


    private Animator anim;
    private GameObject objGameController;
    private float timer;
    private Vector3 mousePosition;

	// Use this for initialization
	void Start () {

        anim = GetComponent<Animator>();
        objGameController = GameObject.Find("obj_gameController");
	}
	
	// Update is called once per frame
	void Update () {
	    if (objGameController.GetComponent<scr_gameController>().pause == true)
        {
            anim.SetBool("Pause", true);
            if (Input.GetMouseButtonDown(0))
            {
                mousePosition = Input.mousePosition;
                mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);

                // Example: a click at world y 3 unpauses; one at y 8 leaves the game paused.
                if (mousePosition.y < 7.0f)
                {
                    objGameController.GetComponent<scr_gameController>().pause = false;
                }
            }
        }
        else
        {
            anim.SetBool("Pause", false);
        }
	}
}
