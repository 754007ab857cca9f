/*
 * Sets the button's Image sprite from the controller's music flag every frame, and calls swapMusic
 * on click. Because Update picks the sprite again each frame, the change shows on the next frame
 * without OnClick touching the image.
 */
using UnityEngine;

public class scr_bttMusic : MonoBehaviour {


    private GameObject objGameController;
    private UnityEngine.UI.Image myImageComponent;

    /// <summary>
    /// Assigned in the Inspector; shown while music is true and false respectively.
    /// </summary>
    public Sprite musicOn;
    public Sprite musicOff;

	// Use this for initialization
	void Start () {
        objGameController = GameObject.Find("obj_gameController");
        myImageComponent = GetComponent<UnityEngine.UI.Image>();
	}
	
	// Update is called once per frame
	void Update () {
	
        if (objGameController.GetComponent<scr_gameController>().music == true)
        {
            myImageComponent.sprite = musicOn;
        }
        else
        {
            myImageComponent.sprite = musicOff;
        }
	}

    public void OnClick()
    {
        GameObject.Find("obj_gameController").GetComponent<scr_gameController>().swapMusic();
    }
}
