/*
 * Shows a points value in this Text, in bold once it reaches the controller's recordPoints. On
 * "txt_lastPoints", the value is fixed in Start and hidden while the controller's timer is 0. On
 * any other object, it follows the controller's points every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class scr_txtPoints : MonoBehaviour {


    private GameObject objGameController;
    public Font normalFont;
    public Font boldFont;
    private float points;

	// Use this for initialization
	void Start () {

        objGameController = GameObject.Find("obj_gameController");

        if (this.gameObject.name == "txt_lastPoints")
        {
            points = objGameController.GetComponent<scr_gameController>().points;
        }
	}
	
	// Update is called once per frame
	void Update () {

        if (this.gameObject.name != "txt_lastPoints")
        {
            points = objGameController.GetComponent<scr_gameController>().points;
        }

        // The blank check uses the controller's live timer rather than a saved value, so the last
        // score appears only once the timer is non-zero.
        if (objGameController.GetComponent<scr_gameController>().timer == 0 && this.gameObject.name == "txt_lastPoints")
        {
            GetComponent<Text>().text = string.Empty;
        }
        else
        {
            GetComponent<Text>().text = points.ToString();
        }


        if (points >= objGameController.GetComponent<scr_gameController>().recordPoints)
        {
            GetComponent<Text>().font = boldFont;
        }
        else
        {
            GetComponent<Text>().font = normalFont;
        }
	}
}
