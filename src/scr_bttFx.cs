/*
 * Sets the button's Image sprite from the controller's fx flag every frame, and calls swapFx on
 * click. Because Update picks the sprite again each frame, the change shows on the next frame
 * without OnClick touching the image.
 */
using UnityEngine;
using UnityEngine.UI;

public class scr_bttFx : MonoBehaviour {


    private GameObject objGameController;
    private Image myImageComponent;


	// Use this for initialization
	void Start () {
        objGameController = GameObject.Find("obj_gameController");
        myImageComponent = GetComponent<Image>();
	}
	
	// Update is called once per frame
	void Update () {
	
        if (objGameController.GetComponent<scr_gameController>().fx == true)
        {
            myImageComponent.sprite = fxOn;
        }
        else
        {
            myImageComponent.sprite = fxOff;
        }
	}

    /// <summary>
    /// Assigned in the Inspector; shown while fx is true and false respectively.
    /// </summary>
    public Sprite fxOn;
    public Sprite fxOff;



    public void OnClick()
    {
        GameObject.Find("obj_gameController").GetComponent<scr_gameController>().swapFx();
    }
}
