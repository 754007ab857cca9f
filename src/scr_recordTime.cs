/*
 * Shows the controller's recordTimeS once, in Start, as mm:ss:cc. Any part under 10 gets a leading
 * zero. The last part is hundredths of a second, taken from the fractional part. Example: 75.5
 * gives minutes 1, seconds 15 and hundredths 50, shown as "01:15:50".
 */
using UnityEngine;
using UnityEngine.UI;

public class scr_recordTime : MonoBehaviour {


    private GameObject objGameController;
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

        timer = objGameController.GetComponent<scr_gameController>().recordTimeS;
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

        GetComponent<Text>().text = string.Format("{0}{1}:{2}{3}:{4}{5}", minZero, minutes, secZero, seconds, milZero, miliseconds);
	}
}
