/*
 * Writes the controller's recordPoints into this Text once, in Start; later changes to the record
 * are not shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class scr_recordPoints : MonoBehaviour {


    private GameObject objGameController;

	// Use this for initialization
	void Start () {

        objGameController = GameObject.Find("obj_gameController");

        GetComponent<Text>().text = objGameController.GetComponent<scr_gameController>().recordPoints.ToString();
	}
	
}
