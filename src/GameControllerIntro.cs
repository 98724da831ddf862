/*
 * Hides the cursor, then after canvasDelay seconds sets canvasActivate to 1, from which point
 * Update activates canvasObject; MakeActive shows it immediately.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameControllerIntro : MonoBehaviour
{
    public int canvasActivate;
    public float canvasDelay;

    public GameObject canvasObject;


    void Start()
    {

        canvasActivate = 0;
        StartCoroutine(CanvasAppear());

        Cursor.visible = false;
    }


    void Update()
    {
        // Nothing here resets canvasActivate to 0, so once set, SetActive(true) repeats every
        // frame.
        if (canvasActivate == 1)
        {
            canvasObject.SetActive(true);
        }
    }

    public void MakeActive()
    {
        canvasObject.SetActive(true);
    }



    IEnumerator CanvasAppear()
    {
        yield return new WaitForSeconds(canvasDelay);
        canvasActivate = 1;
    }
}
