using UnityEngine;

public class scr_iconBonusBlinking : MonoBehaviour {

    private GameObject objGameController;
    // time interval to swap states
    public float interval;
    
    public float startDelay;
    // true if the icon is blinking
    private bool isBlinking;
    private Renderer rend;

	// Use this for initialization
	void Start () {
        objGameController = GameObject.Find("obj_gameController");
        gameObject.GetComponent<UnityEngine.UI.Image>().enabled = true;
        StartBlink();
	}

    // method to start the icon blinking
    public void StartBlink()
    {
        // return if already blinking
        if (isBlinking)
            return;
        // set blinking to true
        isBlinking = true;
        // start invoking the ToggleState method repeatedly
        InvokeRepeating("ToggleState", startDelay, interval);
    }
    // method to toggle the icon state
    public void ToggleState()
    {
        if (objGameController.GetComponent<scr_gameController>().iconBonusParpadeo == true)
        {
            //toggle icon image on and off
            gameObject.GetComponent<UnityEngine.UI.Image>().enabled = !gameObject.GetComponent<UnityEngine.UI.Image>().enabled; 
        }
        else if (objGameController.GetComponent<scr_gameController>().bonus != 0)
        {
            gameObject.GetComponent<UnityEngine.UI.Image>().enabled = true;
        }
        else
        {
            gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;
        }
    }
}
