/*
 * Title screen: Submit1 fades out and loads "Intro" after two seconds, Cancel fades out and quits
 * after two seconds, and Jump toggles the menu object. After each toggle menuOpen holds a lock
 * value of 2 for 0.2 seconds until Timer or Timer2 sets it to 1 or 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Title : MonoBehaviour
{

    public GameObject fadeOut;
    public GameObject menu;
    /// <summary>
    /// 0 means closed, 1 open, 2 a short lock after each toggle, in which Jump is ignored.
    /// </summary>
    public int menuOpen;

    // Start is called before the first frame update
    void Start()
    {
        Cursor.visible = false;
        menuOpen = 0;
    }

    // Update is called once per frame
    void Update()
    {

        // GetButton is true on every held frame, so each held frame starts another EndTitle, and
        // the first one to finish loads the scene.
        if (Input.GetButton("Submit1"))
        {
            fadeOut.SetActive(true);
            StartCoroutine(EndTitle());
        }

        if (Input.GetButton("Cancel"))
        {
            fadeOut.SetActive(true);
            StartCoroutine(TheEnd());
        }

        if (Input.GetButtonDown("Jump"))
        {

            // While menuOpen is 2 neither branch matches, so Jump presses during the lock are
            // ignored.
            if (menuOpen == 0)
            {
                menu.SetActive(true);
                menuOpen = 2; StartCoroutine(Timer());

            }

            else if (menuOpen == 1)
            {
                menu.SetActive(false);
                menuOpen = 2; StartCoroutine(Timer2());
            }
        }
    }



    IEnumerator EndTitle()
    {
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene("Intro");
    }

    IEnumerator TheEnd()
    {
        yield return new WaitForSeconds(2);
        Application.Quit();
    }

    IEnumerator Timer()
    {
        yield return new WaitForSeconds(.2f);
        menuOpen = 1;
    }

    IEnumerator Timer2()
    {
        yield return new WaitForSeconds(.2f);
        menuOpen = 0;
    }

}
