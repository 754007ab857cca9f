/*
 * Marks a falling bonus: number picks its effect, 1 to 9, in scr_gameController's bonus switch
 * when the ball catches it.
 */
using UnityEngine;

public class scr_bonus : MonoBehaviour {

    public int number;
}
