/*
 * Sets up the lock display on a child of an object that has scr_chooseBall. If that object is
 * locked, it dims its material to alpha 0.25, copies the unlock thresholds and asks the
 * txt_necToUnlock child to write them out. If it is unlocked, this object destroys itself.
 */
using UnityEngine;

public class scr_txtUnlock : MonoBehaviour {

    [HideInInspector]
    public bool locked;
    [HideInInspector]
    public int pointsToUnlock;
    [HideInInspector]
    public float timeToUnlock;

    // Use this for initialization
    void Start () {

        locked = transform.parent.GetComponent<scr_chooseBall>().locked;


        if (locked)
        {
            Color colorBall = transform.parent.GetComponent<Renderer>().material.color;
            colorBall.a = 0.25f;
            transform.parent.GetComponent<Renderer>().material.color = colorBall;

            // Copied before FunctionTXT runs, because FunctionTXT reads these fields back from
            // this component.
            pointsToUnlock = transform.parent.GetComponent<scr_chooseBall>().pointsToUnlock;
            timeToUnlock = transform.parent.GetComponent<scr_chooseBall>().timeToUnlock;

            GameObject txt_necToUnlock = transform.FindChild("txt_necToUnlock").gameObject;
            txt_necToUnlock.GetComponent<scr_txtNecToUnlock>().FunctionTXT();
        }
        else
        {
            Destroy(this.gameObject);
        }
	}
	
	
}
