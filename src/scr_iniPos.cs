/*
 * While no game is starting or running, puts the object on the side opposite the pointer. A
 * pointer right of world x = 0 moves it to -xPos; otherwise it goes to xPos. xPos is the starting
 * x saved in Start, so its sign decides which side each case uses. During a game the position is
 * left alone.
 */
using UnityEngine;

public class scr_iniPos : MonoBehaviour {



    private GameObject objGameController;
    private Vector3 mousePosition;
    private int LR;
    private float xPos;

	// Use this for initialization
	void Start () {

        objGameController = GameObject.Find("obj_gameController");
        xPos = this.transform.position.x;
	}
	
	// Update is called once per frame
	void Update () {

        mousePosition = Input.mousePosition;
        // Converted to world space so the pointer can be compared with world x = 0.
        mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);


        if (objGameController.GetComponent<scr_gameController>().startingGame == false && objGameController.GetComponent<scr_gameController>().runningGame == false)
        {
            if (mousePosition.x > 0)
            {
                transform.position = new Vector3(-xPos, transform.position.y, transform.position.z);
            }
            else
            {
                transform.position = new Vector3(xPos, transform.position.y, transform.position.z);
            }
        }
        
	}
}
