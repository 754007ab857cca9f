/*
 * Shows the icon for the controller's current bonus. Bonus 0 turns the animator's "activeBonus"
 * off. Any other value turns it on and uses logos[bonus - 1] and position[bonus - 1], so bonus
 * numbers count from 1.
 */
using UnityEngine;

public class scr_iconBonus : MonoBehaviour {


    private GameObject objGameController;
    private Animator anim;

    public Sprite[] logos = new Sprite[1];
    public Vector3[] position = new Vector3[1];

    private int bonus;

	// Use this for initialization
	void Start () {
        objGameController = GameObject.Find("obj_gameController");
        anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {

        bonus = objGameController.GetComponent<scr_gameController>().bonus;
        if (bonus == 0)
        {
            anim.SetBool("activeBonus", false);
        }
        else
        {
            anim.SetBool("activeBonus", true);
            // Both arrays need at least as many entries as the highest bonus value, or the index
            // is out of range.
            GetComponent<UnityEngine.UI.Image>().sprite = logos[bonus - 1];
            GetComponent<RectTransform>().offsetMin = position[bonus - 1];
        }

        
	}
}
