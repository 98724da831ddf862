using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;



public class TypeWriterEffect2 : MonoBehaviour
{
    /// <summary>
    /// Also paces fullText0: at state 101 SixToSeven stops it after 2.01 s, so with 0.1 only about
    /// the first 20 steps get typed.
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
    public string fullText0;
    private string currentText = "";
    public float sentenceDelay;

    public int marker;
    public int nextplease;

    /// <summary>
    /// Shared cursor: Update sets it to Length + 1 to end an unstopped typing loop on its next
    /// increment.
    /// </summary>
    public int i;

    public Transform ship1trans;
    public Transform ship2trans;
    public GameObject pilot;
    public GameObject pilotAlert;
    public GameObject el;
    public GameObject canvasObject;
    public GameObject ship1;
    public GameObject ship2;
    public float splosionTime;
    public float dropOutTime;
    public GameObject animationthing;
    public GameObject music;
    public GameObject fadeOut;
    public GameObject aButton;

    // Use this for initialization
    void Start()
    {
        // Started by name so the Update branches can stop it with StopCoroutine("ShowText1").
        StartCoroutine("ShowText1");
        marker = 1;
        nextplease = 0;
        i = 0;

        el.SetActive(true);
        pilot.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // One press moves at most one step, since GetButtonDown is true in one frame and the chain
        // runs a single branch.
        if (Input.GetButtonDown("Submit1"))
        {
            if (nextplease == 0)
            {
                GetComponent<Text>().text = fullText1;
                i = fullText1.Length + 1;
                // The 0.01 s wait moves the state to 1 in a later frame.
                StartCoroutine(OneToTwo());
            }

            else if (nextplease == 1)
            {
                pilot.SetActive(true);
                el.SetActive(false);
                StartCoroutine("ShowText2");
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
                el.SetActive(true);
                pilot.SetActive(false);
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
                pilot.SetActive(true);
                el.SetActive(false);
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
                pilot.SetActive(false);
                ship2.SetActive(true);
                ship1.SetActive(false);
                StopCoroutine("ShowText4");
                Destroy(music);
                StartCoroutine("ShowText0");
                // Set directly rather than through a coroutine; only one branch runs per press, so
                // this press does not also reach the 99 branch.
                nextplease = 99;

            }

            else if (nextplease == 99)
            {
                StopCoroutine("ShowText0");
                StartCoroutine("ShowText5");
                pilotAlert.SetActive(true);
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
                pilotAlert.SetActive(false);
                el.SetActive(true);
                StartCoroutine("ShowText6");
                StopCoroutine("ShowText5");
            }

            else if (nextplease == 10)
            {
                GetComponent<Text>().text = fullText6;
                i = fullText6.Length + 1;
                StartCoroutine(DropOut());
                StopCoroutine("ShowText6");
            }

            else if (nextplease == 101)
            {
                // Replays fullText0 over the Text; with nextplease at 101, its end check does not
                // start ZeroToWTF.
                StartCoroutine("ShowText0");
                el.SetActive(false);
                animationthing.SetActive(true);
                StartCoroutine(SixToSeven());
            }

            else if (nextplease == 11)
            {
                pilotAlert.SetActive(true);
                StartCoroutine("ShowText7");
                StopCoroutine("ShowText6");
            }


            else if (nextplease == 12)
            {
                GetComponent<Text>().text = fullText7;
                i = fullText7.Length + 1;
                StartCoroutine(EndCanvas());
                StopCoroutine("ShowText7");
            }

            else if (nextplease == 13)
            {
                // Final press: fadeOut is shown, and this object and aButton are destroyed, which
                // also ends this object's coroutines.
                fadeOut.SetActive(true);
                Destroy(gameObject);
                Destroy(aButton);
            }

        }

    }

    IEnumerator ZeroToWTF()
    {
        yield return new WaitForSeconds(0.01f);
        nextplease = 99;
    }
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
        // A press within 2.01 s of entering 101 only restarts this sequence. The replay of
        // fullText0 stops here, so that it cannot type over line 7 or go back to 99.
        yield return new WaitForSeconds(2.01f);
        StopCoroutine("ShowText0");
        nextplease = 11;
    }

    IEnumerator EndCanvas()
    {
        yield return new WaitForSeconds(0.01f);
        nextplease = 13;
    }


    IEnumerator ShowText0()
    {
        // Like the other typing loops, shows prefixes of 0 through Length characters, one frame
        // plus delay apart.
        for (i = 0; i < fullText0.Length + 1; i++)
        {
            currentText = fullText0.Substring(0, i);
            GetComponent<Text>().text = currentText;
            yield return i;
            yield return new WaitForSeconds(delay);

            if (i == fullText0.Length && nextplease != 101)
            {
                // Reaching the last character of fullText0 leads to state 99 without a press; its
                // replay at 101 leaves the state to SixToSeven.
                StartCoroutine(ZeroToWTF());
            }
        }

    }
    IEnumerator ShowText1()
    {
        for (i = 0; i < fullText1.Length + 1; i++)
        {
            currentText = fullText1.Substring(0, i);
            GetComponent<Text>().text = currentText;
            yield return i;
            yield return new WaitForSeconds(delay);

            // Checked after the final wait, so state 1 comes delay seconds after the full line
            // shows; a skip press instead sets i past Length, and this test never fires.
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
            // Written every step, so state 2 begins after the first character's delay; until then
            // the state stays 1.
            nextplease = 2;
        }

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
            // Here the frame wait precedes the text update, so each prefix shows one frame later
            // than in ShowText1 to ShowText3.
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
            StartCoroutine(DropOut());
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
            StartCoroutine(EndCanvas());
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


    IEnumerator EngineFailure()
    {
        yield return new WaitForSeconds(splosionTime);
        nextplease = 71;
    }

    IEnumerator DropOut()
    {
        // Until dropOutTime passes, the state stays 10.
        yield return new WaitForSeconds(dropOutTime);
        nextplease = 101;
    }

}
