/*
 * Fades this Text by its distance from the point (0, 5.5) and fills in what a locked item still
 * needs. Update turns the x and y distances into two alphas, each max near the point and min
 * farther out, and uses the smaller one. FunctionTXT is called by the parent's scr_txtUnlock. For
 * a locked item it lists the points and/or time the record has not yet reached; for an unlocked
 * one it clears the text.
 */
using UnityEngine;
using UnityEngine.UI;

public class scr_txtNecToUnlock : MonoBehaviour {



    private GameObject objGameController;
    /// <summary>
    /// Keeps its default of 0, so beyond the far thresholds the text is fully transparent.
    /// </summary>
    private float min;
    public float disX;
    public float disY;
    public Color colorText;
    public Vector3 position;
    private float colAlphaX;
    private float colAlphaY;
    private int pointsToUnlock;
    private float timeToUnlock;
    /// <summary>
    /// Thresholds: at or below a "full" distance the alpha is max, at or above a "nothing" distance
    /// it is min, with a linear fade in between.
    /// </summary>
    private float nothingX = 1.8f;
    private float fullX = 0.55f;
    private float nothingY = 1.35f;
    private float fullY = 0.3f;
    private float max = 1.0f;


    // Use this for initialization
    void Start () {

        objGameController = GameObject.Find("obj_gameController");

        // This replaces any colour set in the Inspector; Update changes only its alpha.
        colorText = new Color(0.49f, 0.49f, 0.49f, 1f);
	}
	
	// Update is called once per frame
	void Update () {
	
        position = transform.position;

        // The square root of a square is the absolute difference, so disX is |x| and disY is |5.5
        // - y|.
        disX = Mathf.Sqrt((0 - transform.position.x) * (0 - transform.position.x));
        disY = Mathf.Sqrt((5.5f - transform.position.y) * (5.5f - transform.position.y));

        if (disX < nothingX && disX > fullX)
        {
            // Example: disX 1.175 lies halfway between 0.55 and 1.8; (1/(0.55-1.8))*(1.175-1.8) =
            // -0.8 * -0.625 = 0.5.
            colAlphaX = ((max - min) / (fullX - nothingX)) * (disX - nothingX);
        }
        else if (disX <= fullX)
        {
            colAlphaX = max;
        }
        else if (disX >= nothingX)
        {
            colAlphaX = min;
        }


        if (disY < nothingY && disY > fullY)
        {
            colAlphaY = ((max - min) / (fullY - nothingY)) * (disY - nothingY);
        }
        else if (disY <= fullY)
        {
            colAlphaY = max;
        }
        else if (disY >= nothingY)
        {
            colAlphaY = min;
        }

        // Using the smaller alpha means the text is fully visible only when it is close on both
        // axes.
        if (colAlphaY <= colAlphaX)
        {
            colorText.a = colAlphaY;
        }
        else
        {
            colorText.a = colAlphaX;
        }
        
        GetComponent<Text>().color = colorText;
        
	}


    public void FunctionTXT()
    {
        // Found again here because the parent's Start may call this before this object's own Start
        // has run.
        objGameController = GameObject.Find("obj_gameController");

        if (transform.parent.GetComponent<scr_txtUnlock>().locked)
        {
            pointsToUnlock = transform.parent.GetComponent<scr_txtUnlock>().pointsToUnlock;
            timeToUnlock = transform.parent.GetComponent<scr_txtUnlock>().timeToUnlock;



            float minutes = 0;
            float seconds = 0;
            float miliseconds = 0;


            // Same mm:ss:cc split and zero padding as the timer texts.
            minutes = Mathf.Floor(timeToUnlock / 60);
            seconds = Mathf.Floor(timeToUnlock - minutes * 60);
            miliseconds = Mathf.Floor((timeToUnlock % 1) * 100);

            string minZero;
            string secZero;
            string milZero;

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




            // Four cases: if both targets are unreached, it shows points and time on two lines; if
            // only points, just the points; if only time, just the time; if neither, it only logs
            // the values and leaves the text unchanged.
            if (objGameController.GetComponent<scr_gameController>().recordPoints < pointsToUnlock)
            {
                if (objGameController.GetComponent<scr_gameController>().recordTimeS < timeToUnlock)
                {
                    GetComponent<Text>().text = pointsToUnlock.ToString() + "\n" + string.Format("{0}{1}:{2}{3}:{4}{5}", minZero, minutes, secZero, seconds, milZero, miliseconds);
                }
                else
                {
                    GetComponent<Text>().text = pointsToUnlock.ToString();
                }
            }
            else if (objGameController.GetComponent<scr_gameController>().recordTimeS < timeToUnlock)
            {
                GetComponent<Text>().text = string.Format("{0}{1}:{2}{3}:{4}{5}", minZero, minutes, secZero, seconds, milZero, miliseconds);
            }
            else
            {
                Debug.Log("Unlock information ERROR");
                Debug.Log("recordTimeS=" + objGameController.GetComponent<scr_gameController>().recordTimeS + " > timeToUnlock=" + timeToUnlock);
                Debug.Log("recordPoints=" + objGameController.GetComponent<scr_gameController>().recordPoints + " > pointsToUnlock=" + pointsToUnlock);
            }
        }
        else
        {
             // Unlocked items show no requirement text.
             GetComponent<Text>().text = string.Empty;
        }

        
    }

    
    
}
