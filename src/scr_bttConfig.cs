/*
 * Sends both the button's OnClick and the device Menu key to the game controller's ConfigClick, so
 * either input has the same effect.
 */
using UnityEngine;

public class scr_bttConfig : MonoBehaviour {

    GameObject objGameController;

	// Use this for initialization
	void Start () {
        objGameController = GameObject.Find("obj_gameController");
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Menu))
        {
            objGameController.GetComponent<scr_gameController>().ConfigClick();
        }
	}


    public void OnClick()
    {
        // Finds the controller by name again instead of using the field cached in Start.
        GameObject.Find("obj_gameController").GetComponent<scr_gameController>().ConfigClick();
    }
}
