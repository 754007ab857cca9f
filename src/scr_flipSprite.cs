/*
 * Turns the sprite each frame to face the ball's horizontal direction from scr_ballMov.dir: no
 * rotation for 1, rotated 180 degrees about Y for any other nonzero value.
 */
using UnityEngine;
using UnityEngine.UI;

public class scr_flipSprite : MonoBehaviour {

    // Update is called once per frame
    void Update () {

        if (GetComponent<scr_ballMov>().dir != 0)
        {
            if (GetComponent<scr_ballMov>().dir == 1)
            {

                transform.localRotation = Quaternion.Euler(0, 0, 0);
            }
            else
            {

                transform.localRotation = Quaternion.Euler(0, 180, 0);
            }
        }
        else
        {

            // With dir 0, the facing follows screen side only while startingGame is set, with x of
            // 0 counting as the right side; otherwise the last rotation stays.
            if (GameObject.Find("obj_gameController").GetComponent<scr_gameController>().startingGame)
            {
                if (transform.position.x >= 0)
                {
                    transform.localRotation = Quaternion.Euler(0, 0, 0);
                }
                else
                {
                    transform.localRotation = Quaternion.Euler(0, 180, 0);
                }
            }
        }
    }
}
