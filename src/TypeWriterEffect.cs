/*
 * Types eight lines into this object's Text one character at a time and steps through them on
 * Submit1 presses, toggling pilot and el between lines. The nextplease field is the state: an even
 * value means a line is typing, and the next odd value means it is finished and waiting. A press
 * while a line is typing shows the whole line and moves to the odd state. A press at the odd state
 * starts the next typing coroutine and stops the previous one by name. The typing coroutines and
 * Update share the cursor i, and at state 15 a press re-enables the player's PlayerController and
 * PlayerBehaviour and destroys canvasObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;



public class TypeWriterEffect : MonoBehaviour
{
    /// <summary>
    /// Seconds waited after each character, on top of one frame per step; with 0.1 and a
    /// 20-character line, the 21 steps take a little over 2.1 seconds.
    /// </summary>
    public float delay = 0.1f;
    public string fullText1;
    public string fullText2;
    public string fullText3;
    public string fullText4;
    public string fullText5;
    public string fullText6;
    public string fullText7;
    public string fullText8;
    public string fullText9;
    public string fullTexta;
    public string fullTextb;
    private string currentText = "";
    public float sentenceDelay;

    public int marker;
    /// <summary>
    /// Even values 0 to 14 mean line nextplease / 2 + 1 is typing, odd values mean that line is
    /// fully shown, and 15 is the final press.
    /// </summary>
    public int nextplease;

    /// <summary>
    /// Shared character cursor: setting it to Length + 1 makes a running typing loop exit on its
    /// next increment, since Length + 2 fails the loop bound.
    /// </summary>
    public int i;

    public GameObject pilot;
    public GameObject el;
    public GameObject canvasObject;
    public GameObject arrow;
    public GameObject player;
    // Use this for initialization
    void Start()
    {
        // Started by name so that StopCoroutine("ShowText1") can stop it later; only coroutines
        // started with a string can be stopped by that string.
        StartCoroutine("ShowText1");
        marker = 1;
        nextplease = 0;
        i = 0;

        pilot.SetActive(true);

        // Looked up by tag here, replacing any Inspector value; the final press enables components
        // on it.
        player = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        // GetButtonDown is true in one frame per press and the else-if chain runs at most one
        // branch, so a press moves the sequence at most one step.
        if (Input.GetButtonDown("Submit1"))
        {
            if (nextplease == 0)
            {
                // Skipping ahead: the full line is shown and i is pushed past the end, so
                // ShowText1, which is not stopped here, leaves its loop without writing a shorter
                // prefix.
                GetComponent<Text>().text = fullText1;
                i = fullText1.Length + 1;
                // The state becomes 1 after 0.01 s, in a later frame rather than during this
                // press.
                StartCoroutine(OneToTwo());
            }

            else if (nextplease == 1)
            {
                // Odd state: swap the visible object and begin the next line; ShowText2 sets state
                // 2 only after its first delay, so until then the state stays 1.
                pilot.SetActive(false);
                el.SetActive(true);
                StartCoroutine("ShowText2");
                // StartCoroutine runs ShowText2 up to its first yield at once, so i is already 0
                // and the text empty when ShowText1 is stopped.
                StopCoroutine("ShowText1");
            }

            else if (nextplease == 2)
            {
                GetComponent<Text>().text = fullText2;
                i = fullText2.Length + 1;
                StartCoroutine(TwoToThree());
                StopCoroutine("ShowText2");
            }

            else if (nextplease == 3)
            {
                el.SetActive(false);
                pilot.SetActive(true);
                StartCoroutine("ShowText3");
                StopCoroutine("ShowText2");
            }

            else if (nextplease == 4)
            {
                GetComponent<Text>().text = fullText3;
                i = fullText3.Length + 1;
                StartCoroutine(ThreeToFour());
                StopCoroutine("ShowText3");
            }

            else if (nextplease == 5)
            {
                pilot.SetActive(false);
                el.SetActive(true);
                StartCoroutine("ShowText4");
                StopCoroutine("ShowText3");
            }

            else if (nextplease == 6)
            {
                GetComponent<Text>().text = fullText4;
                i = fullText4.Length + 1;
                StartCoroutine(FourToFive());
                StopCoroutine("ShowText4");
            }

            else if (nextplease == 7)
            {
                el.SetActive(false);
                pilot.SetActive(true);
                StartCoroutine("ShowText5");
                StopCoroutine("ShowText4");
            }

            else if (nextplease == 8)
            {
                GetComponent<Text>().text = fullText5;
                i = fullText5.Length + 1;
                StartCoroutine(FiveToSix());
                StopCoroutine("ShowText5");
            }
            else if (nextplease == 9)
            {
                pilot.SetActive(false);
                el.SetActive(true);
                StartCoroutine("ShowText6");
                StopCoroutine("ShowText5");
            }

            else if (nextplease == 10)
            {
                GetComponent<Text>().text = fullText6;
                i = fullText6.Length + 1;
                StartCoroutine(SixToSeven());
                StopCoroutine("ShowText6");
            }

            else if (nextplease == 11)
            {
                pilot.SetActive(false);
                el.SetActive(true);
                arrow.SetActive(true);
                StartCoroutine("ShowText7");
                StopCoroutine("ShowText6");
            }


            else if (nextplease == 12)
            {
                GetComponent<Text>().text = fullText7;
                i = fullText7.Length + 1;
                StartCoroutine(SevenToEight());
                StopCoroutine("ShowText7");
            }

            else if (nextplease == 13)
            {
                pilot.SetActive(false);
                el.SetActive(true);
                StartCoroutine("ShowText8");
                StopCoroutine("ShowText7");
            }

            else if (nextplease == 14)
            {
                GetComponent<Text>().text = fullText8;
                i = fullText8.Length + 1;
                StartCoroutine(EndCanvas());
                StopCoroutine("ShowText8");
            }

            else if (nextplease == 15)
            {
                // Final press: enables both player components, then destroys canvasObject.
                player.GetComponent<PlayerController>().enabled = true;
                player.GetComponent<PlayerBehaviour>().enabled = true;
                Destroy(canvasObject);
            }

        }
    }

    /// <summary>
    /// Each transition coroutine waits 0.01 s and sets the next odd state; both a skip press and a
    /// typing loop's natural end start the same one.
    /// </summary>
    IEnumerator OneToTwo()
    {
        yield return new WaitForSeconds(0.01f);
        nextplease = 1;
    }

    IEnumerator TwoToThree()
    {
        yield return new WaitForSeconds(0.01f);
        nextplease = 3;
    }

    IEnumerator ThreeToFour()
    {
        yield return new WaitForSeconds(0.01f);
        nextplease = 5;
    }

    IEnumerator FourToFive()
    {
        yield return new WaitForSeconds(0.01f);
        nextplease = 7;
    }

    IEnumerator FiveToSix()
    {
        yield return new WaitForSeconds(0.01f);
        nextplease = 9;
    }

    IEnumerator SixToSeven()
    {
        yield return new WaitForSeconds(0.01f);
        nextplease = 11;
    }

    IEnumerator SevenToEight()
    {
        yield return new WaitForSeconds(0.01f);
        nextplease = 13;
    }

    IEnumerator EndCanvas()
    {
        yield return new WaitForSeconds(0.01f);
        nextplease = 15;
    }


    IEnumerator ShowText1()
    {
        // Shows prefixes of 0 through Length characters, so an empty line still takes one step;
        // each step waits one frame for the yielded int and then delay seconds.
        for (i = 0; i < fullText1.Length + 1; i++)
        {
            currentText = fullText1.Substring(0, i);
            GetComponent<Text>().text = currentText;
            yield return i;
            yield return new WaitForSeconds(delay);


            // Checked after the final wait, so state 1 arrives delay seconds after the full line
            // appears.
            if (i == fullText1.Length)
            {
                StartCoroutine(OneToTwo());
            }
        }

    }
    IEnumerator ShowText2()
    {
        for (i = 0; i < fullText2.Length + 1; i++)
        {
            currentText = fullText2.Substring(0, i);
            GetComponent<Text>().text = currentText;
            yield return i;
            yield return new WaitForSeconds(delay);
            // Written every step, so state 2 begins only after the first character's delay.
            nextplease = 2;
        }

        // The loop leaves i at Length + 1 once the whole line has been typed.
        if (i == fullText2.Length + 1)
        {
            StartCoroutine(TwoToThree());
        }
    }
    IEnumerator ShowText3()
    {

        for (i = 0; i < fullText3.Length + 1; i++)
        {
            currentText = fullText3.Substring(0, i);
            GetComponent<Text>().text = currentText;
            yield return i;
            yield return new WaitForSeconds(delay);
            nextplease = 4;
        }

        if (i == fullText3.Length + 1)
        {
            StartCoroutine(ThreeToFour());
        }
    }
    IEnumerator ShowText4()
    {

        for (i = 0; i < fullText4.Length + 1; i++)
        {
            currentText = fullText4.Substring(0, i);
            // From ShowText4 on, the frame wait comes before the text update, so each prefix
            // appears one frame later than in ShowText1 to ShowText3.
            yield return i;
            GetComponent<Text>().text = currentText;
            yield return new WaitForSeconds(delay);
            nextplease = 6;
        }

        if (i == fullText4.Length + 1)
        {
            StartCoroutine(FourToFive());
        }
    }
    IEnumerator ShowText5()
    {

        for (i = 0; i < fullText5.Length + 1; i++)
        {
            currentText = fullText5.Substring(0, i);
            yield return i;
            GetComponent<Text>().text = currentText;
            yield return new WaitForSeconds(delay);
            nextplease = 8;
        }

        if (i == fullText5.Length + 1)
        {
            StartCoroutine(FiveToSix());
        }
    }

    IEnumerator ShowText6()
    {

        for (i = 0; i < fullText6.Length + 1; i++)
        {
            currentText = fullText6.Substring(0, i);
            yield return i;
            GetComponent<Text>().text = currentText;
            yield return new WaitForSeconds(delay);
            nextplease = 10;
        }

        if (i == fullText6.Length + 1)
        {
            StartCoroutine(SixToSeven());
        }
    }
    IEnumerator ShowText7()
    {

        for (i = 0; i < fullText7.Length + 1; i++)
        {
            currentText = fullText7.Substring(0, i);
            yield return i;
            GetComponent<Text>().text = currentText;
            yield return new WaitForSeconds(delay);
            nextplease = 12;
        }

        if (i == fullText7.Length + 1)
        {
            StartCoroutine(SevenToEight());
        }
    }
    IEnumerator ShowText8()
    {

        for (i = 0; i < fullText8.Length + 1; i++)
        {
            currentText = fullText8.Substring(0, i);
            yield return i;
            GetComponent<Text>().text = currentText;
            yield return new WaitForSeconds(delay);
            nextplease = 14;
        }

        if (i == fullText8.Length + 1)
        {
            // EndCanvas sets state 15, so the next press finishes the sequence.
            StartCoroutine(EndCanvas());
        }
    }
    IEnumerator ShowText9()
    {

        for (i = 0; i < fullText9.Length; i++)
        {
            currentText = fullText9.Substring(0, i);
            yield return i;
            GetComponent<Text>().text = currentText;
            yield return new WaitForSeconds(delay);

        }
    }

    IEnumerator ShowTexta()
    {

        for (i = 0; i < fullTexta.Length; i++)
        {
            currentText = fullTexta.Substring(0, i);
            yield return i;
            GetComponent<Text>().text = currentText;
            yield return new WaitForSeconds(delay);

        }
    }

    IEnumerator ShowTextb()
    {

        for (i = 0; i < fullTextb.Length; i++)
        {
            currentText = fullTextb.Substring(0, i);
            yield return i;
            GetComponent<Text>().text = currentText;
            yield return new WaitForSeconds(delay);

        }
    }
}
