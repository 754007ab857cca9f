/*
 * Sends a button click to the game controller's ShowRecords.
 */
using UnityEngine;

public class scr_buttonRecords : MonoBehaviour {

    public void OnClick()
    {
        GameObject.Find("obj_gameController").GetComponent<scr_gameController>().ShowRecords();
    }
}
