/*
 * Shows a time as mm:ss:cc in this Text, in bold once it reaches the controller's recordTimeS. On
 * the object named "txt_lastTime", the time is read once in Start and the text is blank when it is
 * 0. On any other object, it follows the controller's timer every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class scr_timer : MonoBehaviour {


    private GameObject objGameController;
    public Font normalFont;
    public Font boldFont;
    private float timer;
    private float minutes;
    private float seconds;
    private float miliseconds;
    private string minZero;
    private string secZero;
    private string milZero;
    

	// Use this for initialization
	void Start () {

        objGameController = GameObject.Find("obj_gameController");

        if (this.gameObject.name == "txt_lastTime")
        {
            timer = objGameController.GetComponent<scr_gameController>().timer;
        }
	}
	
	// Update is called once per frame
	void Update () {

        if (this.gameObject.name != "txt_lastTime")
        {
            timer = objGameController.GetComponent<scr_gameController>().timer;
        }

        // Example: timer 125.25 gives minutes 2, seconds 5 and hundredths 25, shown as "02:05:25".
        minutes = Mathf.Floor(timer / 60);
        seconds = Mathf.Floor(timer - minutes * 60);
        miliseconds = Mathf.Floor((timer % 1) * 100);

        if (minutes < 10)
        {
            minZero = "0";
        }
        else
        {
            minZero = string.Empty;
        }

        if (seconds < 10)
        {
            secZero = "0";
        }
        else
        {
            secZero = string.Empty;
        }

        if (miliseconds < 10)
        {
            milZero = "0";
        }
        else
        {
            milZero = string.Empty;
        }

        // Only the stored last time is blanked at 0; a live timer at 0 shows "00:00:00".
        if (timer == 0 && this.gameObject.name == "txt_lastTime")
        {
            GetComponent<Text>().text = string.Empty;
        }
        else
        {
            GetComponent<Text>().text = string.Format("{0}{1}:{2}{3}:{4}{5}", minZero, minutes, secZero, seconds, milZero, miliseconds);
        }

        // The test is >=, so equalling the record already switches to boldFont.
        if (timer >= objGameController.GetComponent<scr_gameController>().recordTimeS)
        {
            GetComponent<Text>().font = boldFont;
        }
        else
        {
            GetComponent<Text>().font = normalFont;
        }
	}
}
